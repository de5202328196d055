/*
 * Sets up Google Play Games as the Social platform on Awake and signs the user in if needed. The
 * leaderboard button posts the saved best score and opens the leaderboard UI.
 */
using UnityEngine;
using GooglePlayGames; 
using GooglePlayGames.BasicApi;
using UnityEngine.SocialPlatforms; 
public class googleplayleaderboard : MonoBehaviour {

	// Use this for initialization
	void Awake () {
		
		PlayGamesClientConfiguration config =new  PlayGamesClientConfiguration.Builder().Build(); 
	
		PlayGamesPlatform.InitializeInstance(config);

		PlayGamesPlatform.DebugLogEnabled=true; 

		// Activate makes PlayGamesPlatform the active Social implementation, so the Social calls
		// below go to Google Play.
		PlayGamesPlatform.Activate();


		if (!Social.localUser.authenticated) {

				Social.localUser.Authenticate ((bool success) => {
					if (success) {
						
					}
				});
			}
	
		

	}

	public void loadGooglePlayerService(){
		Debug.Log ("calling google play service ");
		postingScoreToLeaderBoard ();
		// ReportScore finishes through its callback, so the UI can open before the post completes.
		Social.ShowLeaderboardUI ();

	}

	public void showLeaderBoard()
	{
		
	
	}

	private void postingScoreToLeaderBoard(){


		Social.ReportScore (GameManager.getHiScore (), "YOUR_LEADERBOARD_ID", (bool success) => {
			if(success){
				Debug.Log("showing leaderBoard");
			}

			if(!success){
				Debug.Log("cant find leader board ");

			}
		});
	}

}
