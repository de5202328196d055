using UnityEngine;
using System.Collections.Generic;

public class GameControll : MonoBehaviour {
	public List<Sprite> Planets;
	bool starGiven;

	/// <summary>
	/// Gives the level's star. GamePlay calls this on every score check while the target is met,
	/// so the star is given only once per play of the scene.
	/// </summary>
	public void setStarPlanet(){
		if (starGiven)
			return;
		starGiven = true;
		GameManager.setStar ();
	}
}
