/*
 * Lets the player pick planets by clicking them, but only while the saved level is Level_6. A
 * click adds or removes the planet's sprite in loadLevel.currentLevelSprites, flips its first
 * child as a glow and plays a short pulse.
 */
using UnityEngine;
using System.Collections;

public class activatePlanet : MonoBehaviour {
	public GameObject GlowEffect;
	bool isActive;
	void Start () {
		this.GlowEffect = this.transform.GetChild (0).gameObject;

		this.isActive = this.transform.GetChild (0).gameObject.activeInHierarchy;
	

	}


	void OnMouseDown()
	{
		
		if(GameManager.LoadLevel() != "Level_6")
			return;

		// A chosen planet can be removed while the list is at or below currentLevelMax, and an
		// unchosen one added only while below it. Example: with a max of 4 and 4 chosen, clicking
		// a chosen planet drops it, while clicking an unchosen one does nothing.
		if (FindObjectOfType<loadLevel> ().currentLevelSprites.Contains(this.GetComponent<SpriteRenderer> ().sprite) && FindObjectOfType<loadLevel> ().currentLevelSprites.Count <= FindObjectOfType<loadLevel> ().currentLevelMax) {
			FindObjectOfType<loadLevel> ().currentLevelSprites.Remove (this.GetComponent<SpriteRenderer> ().sprite);
			animationEffect();	
		}
		else 
		  if(!FindObjectOfType<loadLevel>().currentLevelSprites.Contains(this.GetComponent<SpriteRenderer>().sprite) && FindObjectOfType<loadLevel>().currentLevelSprites.Count < FindObjectOfType<loadLevel>().currentLevelMax ) 
		   {
				FindObjectOfType<loadLevel>().currentLevelSprites.Add(this.GetComponent<SpriteRenderer>().sprite);
				animationEffect();
			  
			}

	}

	private void animationEffect(){

		// The glow is flipped rather than set, and isActive reads its new state at once while the
		// pulse coroutine runs on.
		this.GlowEffect.SetActive(!this.GlowEffect.activeInHierarchy);
		StartCoroutine(this.animate());
		this.isActive = this.GlowEffect.activeInHierarchy;

	}

	/// <summary>
	/// Two shrink-and-restore pulses 0.05 s apart that always end at scale 0.5, whatever the scale
	/// was before.
	/// </summary>
	private IEnumerator animate()
	{
		
		yield return new WaitForSeconds(0.05f);
		gameObject.transform.localScale = new Vector3(0.45f, 0.45f, 0.45f);
		yield return new WaitForSeconds(0.05f);
		gameObject.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);

		yield return new WaitForSeconds(0.05f);
		gameObject.transform.localScale = new Vector3(0.45f, 0.45f, 0.45f);
		yield return new WaitForSeconds(0.05f);
		gameObject.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
	}
	
}
