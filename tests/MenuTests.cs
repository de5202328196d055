/*
 * Scenario tests of the splash and the main menu. Each test starts at the splash, reaches the menu
 * with a four-second wait, then types the player's clicks and presses as commands. It checks the
 * outcome in PlayerPrefs, in which objects are shown, in labels and sprite names, and in captured
 * console output. PlayerPrefs written before that wait are in place when the menu is built, and
 * the stubs' Advertisement.Result and Market.paid choose the skipped-ad and paid-purchase cases.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using Soomla.Store;
using Xunit;

public class MenuTests : GameTest
{
	/// <summary>
	/// The number of planets currently chosen, read from the first active loadLevel.
	/// </summary>
	static int Selected => Object.FindObjectOfType<loadLevel>().currentLevelSprites.Count;

	[Fact]
	public void SplashLoadsTheMenuAfterFourSeconds()
	{
		// wait 3.8 runs 38 frames of 0.1 seconds and stays in scene 0; the 0.2 more reach four
		// seconds and the menu, and the splash object goes with the load.
		Run("wait 3.8");
		Assert.Equal(0, Application.loadedLevel);
		Run("wait 0.2");
		Assert.Equal(1, Application.loadedLevel);
		Assert.DoesNotContain(Engine.Objects, g => g.name == "Splash");
	}

	[Fact]
	public void MenuGlowsTheSavedLevelsPlanets()
	{
		// With no saved level the menu saves Level_1, where Mercury, Venus and Earth glow and Mars
		// and Neptune do not.
		Menu();
		Assert.Equal("Level_1", PlayerPrefs.GetString("Level"));
		Assert.True(Glows("Mercury") && Glows("Venus") && Glows("Earth"));
		Assert.False(Glows("Mars") || Glows("Neptune"));
	}

	[Fact]
	public void PlanetsAreChosenOnlyAtLevel6()
	{
		Menu();
		// Below Level_6 clicks change nothing and three stay chosen; at Level_6 all eight start
		// chosen, one click on Earth takes it out (7) and another puts it back (8). Find reaches
		// the inactive ShopPanel for the reload.
		Run("click Mars", "click Earth");
		Assert.False(Glows("Mars"));
		Assert.Equal(3, Selected);

		PlayerPrefs.SetString("Level", "Level_6");
		Run("press ShopPanel reloadMainMenu", "click Earth");
		Assert.False(Glows("Earth"));
		Assert.Equal(7, Selected);
		Run("click Earth");
		Assert.True(Glows("Earth"));
		Assert.Equal(8, Selected);
	}

	[Fact]
	public void PlayStartsTheLevelWithAFullSelection()
	{
		Play();
		Assert.Equal(2, Application.loadedLevel);
	}

	[Fact]
	public void PlayNeedsAFullSelectionOrMoreThanThree()
	{
		PlayerPrefs.SetString("Level", "Level_6");
		// At Level_6 five clicks leave 8 - 5 = 3 chosen, too few to play; putting Mars back makes
		// 4.
		Run("wait 4", "click Mercury", "click Venus", "click Earth", "click Mars", "click Jupiter", "press PlayButton loadNextLevel");
		Assert.Equal(1, Application.loadedLevel);
		Run("click Mars", "press PlayButton loadNextLevel");
		Assert.Equal(2, Application.loadedLevel);
	}

	[Fact]
	public void ShopShowsStarsAndUnlocksPlanetsBeforeTheLevel()
	{
		PlayerPrefs.SetInt("Star", 42);
		PlayerPrefs.SetString("Level", "Level_3");
		Menu();
		Run("press ShopPanel SetActive true");
		Assert.Equal("42", Text("StarsAmount"));
		GameObject[] planets = Object.FindObjectOfType<shop>().Planets;
		// At Level_3 the first two entries are unlocked, and only the third, index 2, shows its
		// LockButton and lock.
		Assert.All(planets.Take(2), p => Assert.True(Shown(p, "unlock") && !Shown(p, "lock")));
		Assert.Equal(new[] { false, false, true, false, false, false }, planets.Select(p => Shown(p, "LockButton")));
		Assert.True(Shown(planets[2], "lock"));
	}

	[Fact]
	public void BuyingAPlanetNeedsEnoughStars()
	{
		PlayerPrefs.SetInt("Star", 499);
		// 499 stars are one short of the price 500; with 600 the purchase saves Level_2 and leaves
		// 600 - 500 = 100. Shown("unlock") reads the first object so named, which is Level_1's.
		Run("wait 4", "press ShopPanel SetActive true", "press ShopPanel BuyPlanetWithStars 500");
		Assert.Equal("Level_1", PlayerPrefs.GetString("Level"));
		Assert.Equal(499, GameManager.getStar());

		PlayerPrefs.SetInt("Star", 600);
		Run("press ShopPanel BuyPlanetWithStars 500");
		Assert.Equal("Level_2", PlayerPrefs.GetString("Level"));
		Assert.Equal(100, GameManager.getStar());
		Assert.Equal("100", Text("StarsAmount"));
		Assert.True(Shown("unlock"));
	}

	[Fact]
	public void UnpaidPurchaseBuysNothingAndAnUnknownItemIsAStoreError()
	{
		Menu();
		// mars is a known good, but the market answers unpaid; nothing is not a good, so the stub
		// raises its ItemNotFound error.
		string log = Output("press Store PurchaseItem mars", "press Store PurchaseItem nothing");
		Assert.Equal("Level_1", PlayerPrefs.GetString("Level"));
		Assert.Contains("error with code: " + StoreInventory.ItemNotFound, log);
	}

	[Fact]
	public void PaidPurchasesSaveTheLevelOrRemoveAds()
	{
		Run("wait 4", "press ShopPanel SetActive true");
		Market.paid = true;
		Run("press Store PurchaseItem mars");
		Assert.Equal("Level_2", PlayerPrefs.GetString("Level"));
		Assert.True(Shown("unlock"));
		// GetInt gives 0 for a missing key too, so HasKey tells a saved 0 for Ad from no key at
		// all.
		Assert.False(PlayerPrefs.HasKey("Ad"));
		Run("press Store PurchaseItem noad");
		Assert.Equal(0, PlayerPrefs.GetInt("Ad"));
		Assert.True(PlayerPrefs.HasKey("Ad"));
	}

	[Fact]
	public void ShopReloadsTheMenuWithTheSavedLevel()
	{
		Menu();
		PlayerPrefs.SetString("Level", "Level_2");
		Run("press ShopPanel reloadMainMenu", "wait 1");
		Assert.Equal(1, Application.loadedLevel);
		// Exactly one LevelLoader after the reload, so the old menu's is not left beside the new
		// one.
		Assert.Single(Engine.Objects, g => g.name == "LevelLoader");
		Assert.True(Glows("Mars"));
	}

	[Fact]
	public void FinishedAdGivesTenStarsAndHidesTheButton()
	{
		Menu();
		Assert.True(Shown("EarnStar"));
		Run("press Ads showAd", "wait 1");
		Assert.Equal(10, GameManager.getStar());
		Assert.False(Shown("EarnStar"));
	}

	[Fact]
	public void SkippedAdGivesNothingAndTheButtonReturnsAfter180Seconds()
	{
		Advertisement.Result = ShowResult.Skipped;
		Run("wait 4", "press Ads showAd");
		Assert.Equal(0, GameManager.getStar());
		// Moving the saved earntime 181 seconds back passes the 180-second wait, so one more frame
		// shows the button.
		PlayerPrefs.SetFloat("earntime", PlayerPrefs.GetFloat("earntime") - 181);
		Run("wait 0.1");
		Assert.True(Shown("EarnStar"));
	}

	[Fact]
	public void LeaderboardShowsTheReportedHiScore()
	{
		PlayerPrefs.SetInt("Hi-Score", 12);
		Menu();
		string log = Output("press Leaderboard loadGooglePlayerService", "press Leaderboard loadGooglePlayerService");
		// The stub keeps a score only while the user is signed in; the log line is what its
		// ShowLeaderboardUI prints.
		Assert.Equal(12, Social.scores["YOUR_LEADERBOARD_ID"]);
		Assert.Contains("Leaderboard: YOUR_LEADERBOARD_ID 12", log);
	}

	[Fact]
	public void SoundAndMusicButtonsSwitchOffAndBackOn()
	{
		Menu();
		// Both presses pass the off sprite, yet the second turns sound and music back on, so each
		// press toggles.
		Run("press SoundButton sound SoundOff", "press MusicButton music MusicOff", "wait 0.1");
		Assert.Equal("False", PlayerPrefs.GetString("Sound"));
		Assert.Equal("False", PlayerPrefs.GetString("Music"));
		Assert.Equal(new[] { 0f, 0f }, Get("SoundSystem").GetComponents<AudioSource>().Select(a => a.volume));
		Assert.Equal(0f, Get("Sun").GetComponent<AudioSource>().volume);
		Assert.Equal("SoundOff", Sprite("SoundButton"));
		Assert.Equal("MusicOff", Sprite("MusicButton"));

		Run("press SoundButton sound SoundOff", "press MusicButton music MusicOff", "wait 0.1");
		Assert.Equal("True", PlayerPrefs.GetString("Sound"));
		Assert.Equal(new[] { 1f, 1f }, Get("SoundSystem").GetComponents<AudioSource>().Select(a => a.volume));
		Assert.Equal(1f, Get("Sun").GetComponent<AudioSource>().volume);
		Assert.Equal("SoundOn", Sprite("SoundButton"));
		Assert.Equal("MusicOn", Sprite("MusicButton"));
	}

	[Fact]
	public void SharingOpensAndClosesItsIcons()
	{
		Menu();
		Run("press Sharing togalActivation");
		Assert.True(Shown("Facebook") && Shown("Twitter") && Shown("Icons"));
		Run("press Sharing togalActivation");
		Assert.False(Shown("Facebook") || Shown("Twitter") || Shown("Icons"));
		Run("press Sharing stateChange Icons");
		Assert.True(Shown("Icons"));
	}

	[Fact]
	public void LinksOpenThePage()
	{
		Menu();
		// The stub's OpenURL only logs, so the page is read from the output.
		Assert.Contains("OpenURL: https://example.org/", Output("press Links OpenPage https://example.org/"));
	}
}
