/*
 * Shows which level planets are unlocked and sells the next one for stars. Each time the panel is
 * enabled, it maps the saved level name to an index, marks every planet below that index as
 * unlocked and shows the buy buttons only on the current planet. BuyPlanetWithStars picks the
 * saved level from the price, subtracts the stars and redraws the panel through OnEnable.
 */
using UnityEngine;
using UnityEngine.UI;

public class shop : MonoBehaviour
{

	public GameObject[] Planets;
	public Text StarsAmount;

	public void OnEnable()
	{
		StarsAmount.text = string.Empty + GameManager.getStar ();
		Debug.Log("Shop is open");
		int level = 0;
		// Level_N maps to N-1 and any other name to 0. Example: Level_3 gives 2, so planets 0 and
		// 1 are marked unlocked.
		switch (GameManager.LoadLevel()) {
		case "Level_1":
			level = 0;
			break;
		case "Level_2":
			level = 1;
			break;
		case "Level_3":
			level = 2;
			break;
		case "Level_4":
			level = 3;
			break;
		case "Level_5":
			level = 4;
			break;
		case "Level_6":
			level = 5;
			break;
		}


		// Planets needs at least that many entries, each with children named unlock, LockButton,
		// UnlockButton and lock, because a failed Find throws on .gameObject.
		for (int i = 0; i < level; i++) {
					Planets[i].gameObject.transform.Find ("unlock").gameObject.SetActive(true);
					Planets[i].gameObject.transform.Find ("LockButton").gameObject.SetActive(false);
					Planets[i].gameObject.transform.Find ("UnlockButton").gameObject.SetActive(false);
					Planets[i].gameObject.transform.Find("lock").gameObject.SetActive(false);
			
		}

		checkForCurrentLevel ();
		 
	}

	void checkForCurrentLevel()
	{
		int currentlevel = 0;
		switch (GameManager.LoadLevel()) {
		case "Level_1":
			currentlevel = 0;
			break;
		case "Level_2":
			currentlevel = 1;
			break;
		case "Level_3":
			currentlevel = 2;
			break;
		case "Level_4":
			currentlevel = 3;
			break;
		case "Level_5":
			currentlevel = 4;
			break;
		case "Level_6":
			currentlevel = 5;
			break;
		}

		// Only the buttons change here; the lock images of later planets stay as they were.
		for (int i = 0; i < Planets.Length; i++) {
			if (i == currentlevel) {
				Planets[i].gameObject.transform.Find("LockButton").gameObject.SetActive(true);
				Planets[i].gameObject.transform.Find("UnlockButton").gameObject.SetActive(true);
			} else {
				Planets[i].gameObject.transform.Find("LockButton").gameObject.SetActive(false);
				Planets[i].gameObject.transform.Find("UnlockButton").gameObject.SetActive(false);
			}
		} 
	}




	public void BuyPlanetWithStars (int cost)
	{

		if (GameManager.getStar () >= cost) {

			// The price picks the level, from 500 for Level_2 up to 5000 for Level_6; any other
			// affordable cost subtracts stars without changing the level.
			switch (cost) {
		case 500:
				PlayerPrefs.SetString ("Level", "Level_2");
				break;
			case 1000:
				PlayerPrefs.SetString ("Level", "Level_3");
				break;
			case 1500:
				PlayerPrefs.SetString ("Level", "Level_4");
				break;
			case 3000:
				PlayerPrefs.SetString ("Level", "Level_5");
				break;
			case 5000:
				PlayerPrefs.SetString ("Level", "Level_6");
				break;


			}

			GameManager.subtractStars (cost);
		}
	
				// Runs whether or not the purchase went through, so the star count and buttons
				// redraw either way.
				OnEnable ();

	}
	public void reloadMainMenu()
	{
		
		Destroy(FindObjectOfType<loadLevel>().gameObject);
		Destroy(FindObjectOfType<soundSystem>().gameObject);
		Application.LoadLevel(1);

	}
}
