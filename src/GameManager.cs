/*
 * Keeps the running score in a static field and stores the best score, star count, saved level
 * name and the sound and music switches in PlayerPrefs under string keys. Other scripts call these
 * static methods, so every scene reads and writes one shared copy.
 */
using UnityEngine;

public class GameManager : MonoBehaviour
{
	public static int Score = 0;
	public static int currentLevelPlanets;
	public static int HiScore;
	public static bool isPlaying;

	public static void setScore()

	{

			Score++;

			if (!PlayerPrefs.HasKey("Hi-Score")) {

				PlayerPrefs.SetInt ("Hi-Score",0);
			}

			// Example: with a stored best of 7, reaching 8 writes 8, while an equal score leaves
			// the stored value alone.
			if (PlayerPrefs.GetInt ("Hi-Score") < Score) {

				PlayerPrefs.SetInt ("Hi-Score",Score);

			}

	}

	public static void setStar()
	{
		if (!PlayerPrefs.HasKey ("Star")) {

			PlayerPrefs.SetInt ("Star", 1);

		} else {
			PlayerPrefs.SetInt ("Star", getStar () + 1);
		}

	}
	public static void addStars(int amount){

		PlayerPrefs.SetInt ("Star", getStar () + amount);

	}
	public static void subtractStars(int amount){

		// No floor is applied here; BuyPlanetWithStars checks the balance before calling.
		PlayerPrefs.SetInt ("Star",getStar()-amount);

	}

	public static int getStar()
	{

		return PlayerPrefs.GetInt ("Star");
	}
	public static int getHiScore(){
		HiScore = PlayerPrefs.GetInt ("Hi-Score");
		return HiScore;

	}
	public static void FirstLevel(){

	// Seeds Level_1 only when no level is saved, so a level already written by SaveNextLevel or
	// the shop is kept.
	if (!PlayerPrefs.HasKey ("Level")) {

			PlayerPrefs.SetString ("Level", "Level_1");
		}
		
	}


	public static string LoadLevel(){

		return PlayerPrefs.GetString ("Level");
	}
	public static void setSound(bool state)
	{

		PlayerPrefs.SetString ("Sound", state.ToString ());

	}
	public static bool getSound()
	{
		if (!PlayerPrefs.HasKey ("Sound")) {

			return true;
		}
		// Values are stored as bool.ToString text, which bool.Parse reads back; both switches
		// count as on until first saved.
		return bool.Parse(PlayerPrefs.GetString ("Sound"));

	}
	public static void setMusic(bool state)

	{

		PlayerPrefs.SetString ("Music", state.ToString ());

	}

	public static bool getMusic()

	{
		if (!PlayerPrefs.HasKey ("Music")) {

			return true;
		}

		return bool.Parse(PlayerPrefs.GetString ("Music"));

	}
	
}
