/*
 * Every six seconds spawns two asteroids from the prefab: one on the left, flagged to move right,
 * and one higher up on the right that keeps the prefab's direction.
 */
using UnityEngine;
using System.Collections;

public class createAstroid : MonoBehaviour {
	public GameObject Astroid;
	// Use this for initialization
	void Start () {
	
		StartCoroutine (createAstroids ());
	}
	
	private IEnumerator createAstroids(){
		while (true) {

			yield return new WaitForSeconds(6);
			// Integer Random.Range excludes its upper bound, so x runs from -15 to -1 and y from 2
			// to 5.
			GameObject leftAstroid = Instantiate (Astroid, new Vector2 (Random.Range (-15, 0), Random.Range (2, 6)), Quaternion.identity);
			leftAstroid.GetComponent<MovingAstroid> ().right = true;
				Instantiate (Astroid, new Vector2 (Random.Range (0, 15), Random.Range (6, 12)), Quaternion.identity);

		}
	}
}
