using UnityEngine;
using System;
using UnityEngine.Advertisements;


public class earnstar : MonoBehaviour
{
	bool firstPress = true;

	public GameObject EarnStar;
	public float timmer;
	bool firstTime = true;

	// Use this for initialization
	void Start()
	{

		if (Advertisement.isSupported) {
			Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID",false);
		}

		if (!PlayerPrefs.HasKey("earntime")) {

			// Seconds since midnight; for example, 01:02:03 gives 3723.
			PlayerPrefs.SetFloat("earntime", (DateTime.Now.TimeOfDay.Hours * 60 * 60) + (DateTime.Now.TimeOfDay.Minutes * 60) + DateTime.Now.TimeOfDay.Seconds);
			EarnStar.SetActive (true);
		}
		
		// Compares the date, as a count of days, with the day saved at the last ad. A later day
		// shows the button again.
		if (PlayerPrefs.GetInt ("Day2") < (DateTime.Now.Date - DateTime.MinValue).Days) {

				
			PlayerPrefs.SetFloat("earntime", (DateTime.Now.TimeOfDay.Hours * 60 * 60) + (DateTime.Now.TimeOfDay.Minutes * 60) + DateTime.Now.TimeOfDay.Seconds);
			EarnStar.SetActive (true); 

		}else if(!firstPress)

		EarnStar.SetActive (false);

	}

	void Update()
	{
		
		
		
		// The button reappears once more than 180 seconds have passed since the saved time, past
		// midnight too.
		if ((((DateTime.Now.TimeOfDay.Hours * 60 * 60) + (DateTime.Now.TimeOfDay.Minutes * 60) + DateTime.Now.TimeOfDay.Seconds) - PlayerPrefs.GetFloat("earntime") + 86400) % 86400 > 180) {

			EarnStar.SetActive (true);
		}



	}

	public void showAd()
	{

        PlayerPrefs.SetInt("Day2", (DateTime.Now.Date - DateTime.MinValue).Days);
		firstPress = false;
		EarnStar.SetActive (false);
        PlayerPrefs.SetFloat("earntime", (DateTime.Now.TimeOfDay.Hours * 60 * 60) + (DateTime.Now.TimeOfDay.Minutes * 60) + DateTime.Now.TimeOfDay.Seconds);

        ShowOptions options = new ShowOptions();
        // Ten stars are granted only when the ad plays to the end. Skipped or failed shows give
        // nothing.
        options.resultCallback = delegate(ShowResult result) {
            if (result == ShowResult.Finished) {
                GameManager.addStars(10);
            }
        };
        Advertisement.Show(null, options);
    }
}
