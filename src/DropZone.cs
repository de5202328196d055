using UnityEngine;

public class DropZone : MonoBehaviour {

	/// <summary>
	/// The player's click on the play area scores one point. GamePlay destroys this object at game
	/// over, which ends scoring.
	/// </summary>
	void OnMouseDown () {
		GameManager.setScore ();
	}
}
