/*
 * Survives scene loads and applies the saved sound and music switches every frame. It sets the
 * image of every object tagged soundButton or musicButton, and sets the volume of sfx, music and
 * the Sun-tagged AudioSource to 1 or 0.
 */
using UnityEngine;
using UnityEngine.UI;

public class soundSystem : MonoBehaviour
{
    public AudioSource sfx;
    public AudioSource music;
    public Sprite off;
    public Sprite on;
    public Sprite mOff;
    public Sprite mOn;

    private void Start()
    {
        DontDestroyOnLoad(this.gameObject);
    }

    private void Update()
    {
        // PlayerPrefs is read every frame, so a change saved by sharingAnimation takes effect on
        // the next frame with no other signal.
        if (GameManager.getSound())
        {
			foreach(GameObject i in GameObject.FindGameObjectsWithTag("soundButton")){
				
				i.GetComponent<Image>().sprite = on;
			}
            this.sfx.volume = 1f;
			// A Sun object is optional in a scene, but when one exists it must carry an
			// AudioSource.
			if(GameObject.FindGameObjectWithTag("Sun"))
            GameObject.FindGameObjectWithTag("Sun").GetComponent<AudioSource>().volume = 1f;
        }
        else if (!GameManager.getSound())
        {
			foreach(GameObject i in GameObject.FindGameObjectsWithTag("soundButton")){
				
				i.GetComponent<Image>().sprite = off;
			}
			
            this.sfx.volume = 0f;
			if(GameObject.FindGameObjectWithTag("Sun"))
            GameObject.FindGameObjectWithTag("Sun").GetComponent<AudioSource>().volume = 0f;
        }
        if (GameManager.getMusic())
        {
			foreach(GameObject i in GameObject.FindGameObjectsWithTag("musicButton")){
				
				i.GetComponent<Image>().sprite = mOn;
			}
            this.music.volume = 1f;
        }
        else if (!GameManager.getMusic())
        {
			foreach(GameObject i in GameObject.FindGameObjectsWithTag("musicButton")){
				
				i.GetComponent<Image>().sprite = mOff;
			}
            this.music.volume = 0f;
        }
    }
}
