/*
 * Drives a share menu and the sound and music toggle buttons. togalActivation fires an open or
 * close Animator trigger based on the closed flag, which showIcons and HideIcon set as they show
 * or hide the two icons. The sound and music methods swap the button image and save the new state
 * through GameManager.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class sharingAnimation : MonoBehaviour {
	public GameObject facebook;
	public GameObject twitter;
	public GameObject sharing;
	bool closed;
	bool active = true;
	Sprite current;

	public void showIcons()
	{
		this.closed = true;
		this.facebook.SetActive(true);
		this.twitter.SetActive(true);
	}

	public void HideIcon()
	{
		this.closed = false;
		this.facebook.SetActive(false);
		this.twitter.SetActive(false);
	}

	public void togalActivation()
	{
		
		// closed is true after showIcons, so a menu that is showing gets the close trigger.
		if (!this.closed)
		{
			GetComponent<Animator>().SetTrigger("open");
		}
		else if (this.closed)
		{
			GetComponent<Animator>().SetTrigger("close");
		}
	}

	public void stateChange(GameObject obj)
	{
		if (obj.activeInHierarchy)
		{
			obj.SetActive(false);
		}
		else
		{
			obj.SetActive(true);
		}
	}

	private void closing()
	{
		
		this.sharing.SetActive(!this.sharing.activeInHierarchy);
	}

	public void sound(Sprite off)
	{
		// active starts true regardless of what is saved, so the first press always saves off; the
		// replaced sprite is kept in current and restored on the next press.
		if(active){
			current = GetComponent<Image>().sprite;
			GetComponent<Image>().sprite = off;
			active = false;
            GameManager.setSound(this.active);

		}
		else if(!active){

			GetComponent<Image>().sprite = current;
			active = true;
            GameManager.setSound(this.active);

		}
	}
	

	/// <summary>
	/// Works like sound but saves the Music key; since both methods share active and current, one
	/// instance should serve only one of them.
	/// </summary>
	public void music(Sprite off)
	{
		if(active){
			current = GetComponent<Image>().sprite;
			GetComponent<Image>().sprite = off;
			active = false;
            GameManager.setMusic(this.active);

		}
		else if(!active){

			GetComponent<Image>().sprite = current;
			active = true;
            GameManager.setMusic(this.active);

		}
	}
}
