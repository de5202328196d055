/*
 * Switches on the stars objects one at a time, one second apart: the first at 1 s and the last at
 * stars.Length seconds.
 */
using UnityEngine;
using System.Collections;

public class selectEmitter : MonoBehaviour {
	public GameObject[] stars;
	// Use this for initialization
	void Start () {
	
		StartCoroutine (animateStars ());

	}

	IEnumerator animateStars(){
		for (int i = 0; i < stars.Length; i++) {
			yield return new WaitForSeconds(1);
			stars[i].SetActive(true);

		} 
	
	}
}
