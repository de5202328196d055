/*
 * Drives the gameplay scene end to end through the helpers inherited from GameTest. Each test can
 * seed PlayerPrefs, then calls Play and scores points. It moves input and time forward with Run
 * command strings, then checks HUD text, shown objects, sprites, saved prefs and Social progress.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class PlayTests : GameTest
{
	[Fact]
	public void ClicksScoreAndTheHudFollows()
	{
		// Seeding a lower saved high score shows that scoring 3 replaces it both on screen and in
		// PlayerPrefs.
		PlayerPrefs.SetInt("Hi-Score", 2);
		PlayerPrefs.SetInt("Star", 7);
		Play();
		Score(3);
		Assert.Equal("3", Text("ScoreText"));
		Assert.Equal("3", Text("HiScore"));
		Assert.Equal(3, PlayerPrefs.GetInt("Hi-Score"));
		Assert.Equal("7", Text("StarsText"));
	}

	[Fact]
	public void ReachingTheTargetSavesTheNextLevelAndGivesOneStar()
	{
		Play();
		// After 4 points ScoreToMake reads 1, so the first level's target is 5. The fifth point
		// saves Level_2 once a second has passed.
		Score(4);
		Assert.Equal("1", Text("ScoreToMake"));
		Score(1);
		Run("wait 1");
		Assert.Equal("Level_2", PlayerPrefs.GetString("Level"));
		Assert.Equal(1, GameManager.getStar());
		Assert.Equal("0", Text("ScoreToMake"));
		Assert.Equal("Unlocked", Sprite("Lock"));
		Assert.True(Shown("NowUnlocked"));
		Assert.Equal("Mars", Sprite("NextUnlock"));
	}

	[Fact]
	public void TheLastLevelHasNoPlanetToUnlock()
	{
		// Seeding the saved level as Level_6 makes it the last level, so no next planet is shown.
		PlayerPrefs.SetString("Level", "Level_6");
		Play();
		Assert.False(Shown("NextUnlock"));
	}

	[Fact]
	public void GameOverShowsTheScoresAndEndsScoring()
	{
		Play();
		Score(2);
		Run("press GamePlay GameOverScreen");
		Assert.True(Shown("GameOver"));
		Assert.Equal("2", Text("FinalScore"));
		Assert.Equal("2", Text("HiScore"));
		Assert.False(Shown("UiHud") || Shown("ButtonsHud") || Shown("PauseButton"));
		Assert.DoesNotContain(Engine.Objects, g => g.name == "DropZone");
		Assert.Empty(Social.progress);
		// Stars appear one at a time: only Star1 after 1.1 seconds, and Star3 two seconds later.
		Run("wait 1.1");
		Assert.True(Shown("Star1"));
		Assert.False(Shown("Star2"));
		Run("wait 2");
		Assert.True(Shown("Star3"));
	}

	[Fact]
	public void GameOverAfterACompletedLevelReportsTheAchievement()
	{
		Play();
		Score(5);
		Run("press GamePlay GameOverScreen");
		// Reaching the target of 5 before game over reports full progress of 100 for the
		// achievement.
		Assert.Equal(100, Social.progress["YOUR_ACHIEVEMENT_ID"]);
	}

	[Fact]
	public void RestartReloadsTheLevelAtScoreZeroWithTimeRunning()
	{
		Play();
		Score(3);
		Run("press GamePlay PauseGame", "press GamePlay Restart", "wait 1");
		// Restart reloads scene 2 with the score reset to 0, while the high score keeps 3.
		Assert.Equal(2, Application.loadedLevel);
		Assert.Equal(0, GameManager.Score);
		Assert.Equal("0", Text("ScoreText"));
		Assert.Equal("3", Text("HiScore"));
		Assert.True(Shown("UiHud"));
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void PauseStopsTimeAndHidesTheHudUntilPressedAgain()
	{
		Play();
		Run("press GamePlay PauseGame", "click DropZone", "wait 1");
		Assert.Equal(0f, Time.timeScale);
		Assert.False(Shown("UiHud") || Shown("ButtonsHud"));
		// While paused, ScoreText is empty; after resuming it reads 1, so the click made during
		// the pause still counted.
		Assert.Equal("", Text("ScoreText"));
		Run("press GamePlay PauseGame", "wait 1");
		Assert.True(Shown("UiHud") && Shown("ButtonsHud"));
		Assert.Equal("1", Text("ScoreText"));
	}

	[Fact]
	public void MainMenuIsBuiltAgainForTheSavedLevel()
	{
		Play();
		Score(5);
		Run("press GamePlay LoadMainMenu", "wait 1");
		Assert.Equal(1, Application.loadedLevel);
		// Returning to menu scene 1 must leave exactly one LevelLoader and one SoundSystem. Mars
		// glows because Level_2 was saved.
		Assert.Single(Engine.Objects, g => g.name == "LevelLoader");
		Assert.Single(Engine.Objects, g => g.name == "SoundSystem");
		Assert.True(Glows("Mars"));
	}

	[Fact]
	public void AsteroidsComeInPairsEverySixSecondsAndGoAfterFour()
	{
		Play();
		Run("wait 6.5");
		GameObject[] astroids = Engine.Objects.Where(g => g.name == "Astroid(Clone)").ToArray();
		Assert.Equal(2, astroids.Length);
		GameObject right = Assert.Single(astroids, a => a.GetComponent<MovingAstroid>().right);
		float[] before = astroids.Select(a => a.transform.position.x).ToArray();
		Run("wait 0.5");
		// x grows exactly for the asteroid whose right flag is set, so the pair moves in opposite
		// directions.
		Assert.Equal(new[] { true, true }, astroids.Select((a, i) => a.transform.position.x > before[i] == (a == right)));
		Run("wait 3.5");
		Assert.DoesNotContain(Engine.Objects, g => g.name == "Astroid(Clone)");
		// After four more seconds both asteroids are gone and BlastEffect counts 2.
		Assert.Equal(2, Object.FindObjectOfType<BlastEffect>().number);
	}
}
