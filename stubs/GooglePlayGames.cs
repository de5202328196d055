// Stand-in for the Play Games sign-in service (GooglePlayGames, GooglePlayGames.BasicApi):
// activation only logs; UnityEngine.Social does the signing in and the leaderboard.
using UnityEngine;

namespace GooglePlayGames.BasicApi
{
	public struct PlayGamesClientConfiguration
	{
		public class Builder
		{
			public PlayGamesClientConfiguration Build() => new PlayGamesClientConfiguration();
		}
	}
}

namespace GooglePlayGames
{
	public class PlayGamesPlatform
	{
		public static bool DebugLogEnabled;

		public static void InitializeInstance(BasicApi.PlayGamesClientConfiguration config)
		{
		}

		public static void Activate() => Debug.Log("Play Games activated");
	}
}
