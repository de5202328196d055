/*
 * Waits four seconds after start, then loads scene index 1.
 */
using UnityEngine;

public class SceanDelay : MonoBehaviour {
	
	void Start () {
	
		Invoke ("delay", 4f);

	}
	private void delay()
	{
		Application.LoadLevel (1);
	}

}
