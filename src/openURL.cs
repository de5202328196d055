/*
 * Passes a URL from a UI button to Application.OpenURL.
 */
using UnityEngine;

public class openURL : MonoBehaviour {
	
	public void OpenPage(string url){
		Application.OpenURL (url);
	}
}
