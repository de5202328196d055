/*
 * Runs a level scene. Awake copies the planet sprites and target score from the persistent
 * loadLevel object, and Start launches two coroutines that refresh the score, best-score and star
 * labels. When the score equals the target, the next level name is saved and
 * GameControll.setStarPlanet is called. The public methods are button handlers that show the
 * game-over panel, pause by zeroing Time.timeScale, restart the scene or return to scene 1.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.Advertisements;
using UnityEngine.UI;

public class GamePlay : MonoBehaviour
{

	public Text ScoreText;
	public Text FinalScore;
	public Text HiScore;
	public int MaxScoreTomake;
	public Text StarsText;
	public GameObject GameOver;
	public GameObject UiHud;
	public GameObject ButtonsHud;
	public GameObject pauseButton;
	public GameObject starsCollection;
	private bool isLevelComplete;

	/// <summary>
	/// Awake runs before any Start in the scene, so GameControll.Planets and MaxScoreTomake are
	/// filled before the coroutines and NextunlockPlanet.Start read them.
	/// </summary>
	private void Awake()
	{

		this.LoadLevelData();
	}

	void Start ()
	{

		GameManager.isPlaying = true;
		this.isLevelComplete = false;
		StartCoroutine(this.updateScore());
		this.isLevelComplete = false;
		StartCoroutine(this.updateStars());

	}

	public void Restart()
	{
		Debug.Log ("Game is restarted");
		GameManager.Score = 0;
		this.UiHud.SetActive(true);
		this.ButtonsHud.SetActive(true);
		this.GameOver.SetActive(false);
		this.pauseButton.SetActive (true);
		this.isLevelComplete = false;
		// PauseGame may have left timeScale at 0, so time is resumed before the reload.
		Time.timeScale = 1;
		Application.LoadLevel(Application.loadedLevel);
	}

	private IEnumerator updateScore()
	{
		// Runs while isPlaying is true, which Start sets and nothing here clears; each pass waits
		// 0.4 s between the best-score and score updates.
		while (GameManager.isPlaying)
		{
			this.HiScore.text = string.Empty + GameManager.getHiScore();
			yield return new WaitForSeconds(0.4f);
			this.ScoreText.text = string.Empty + GameManager.Score;
			// Equality is checked on every 0.4 s pass, so while the score stays on the target (say
			// 20 of 20), SaveNextLevel and setStarPlanet run again on each pass.
			if (GameManager.Score == this.MaxScoreTomake)
			{
				this.isLevelComplete = true;
				this.checkLevelCompleted();
			}
		}
	}

	public void FinalGameOverScore()
	{
		this.FinalScore.text = string.Empty + GameManager.Score;
		this.HiScore.text = string.Empty + GameManager.getHiScore();
	}

	public void GameOverScreen()
	{

		// The flag is set only after the target was reached in this run, so an AchivmentManager
		// must exist in the scene in that case.
		if (this.isLevelComplete)
		{

			FindObjectOfType<AchivmentManager>().CallAchivment();
		}
		this.FinalGameOverScore();
		this.GameOver.SetActive(true);
		this.ButtonsHud.SetActive(false);
		this.pauseButton.SetActive (false);
		this.UiHud.SetActive(false);
		if (FindObjectOfType<DropZone>())
			Destroy(FindObjectOfType<DropZone>().gameObject);
	}

	public void LoadLevelData()
	{
		FindObjectOfType<GameControll>().Planets = FindObjectOfType<loadLevel>().currentLevelSprites;
		this.MaxScoreTomake = FindObjectOfType<loadLevel>().MaxScoreToMake;
	}

	private void checkLevelCompleted()
	{

		if (this.isLevelComplete)
		{
			this.LevelCompleted();
			this.isLevelComplete = true;
		}
	}

	private void LevelCompleted()
	{

		this.SaveNextLevel();
		FindObjectOfType<GameControll>().setStarPlanet();
	}

	private IEnumerator updateStars()
	{
		while (true)
		{
			this.StarsText.text = string.Empty + GameManager.getStar();
			yield return new WaitForSeconds(1f);

		}
	}

	public void LoadMainMenu()
	{

		Time.timeScale = 1;
		GameManager.Score = 0;
		// loadLevel and soundSystem keep themselves alive across loads, so they are destroyed
		// before scene 1 is loaded.
		Destroy(FindObjectOfType<loadLevel>().gameObject);
		Destroy(FindObjectOfType<soundSystem>().gameObject);
		Application.LoadLevel(1);
	}

	public void SaveNextLevel()
	{

		// Overwrites the saved level with the next level name that loadLevel read from the JSON.
		PlayerPrefs.SetString("Level", FindObjectOfType<loadLevel>().NextLevelName);
	}

	public void PauseGame()
	{
		// Any positive timeScale pauses; zero resumes at 1 and shows the HUDs again.
		if (Time.timeScale > 0f)
		{
			Time.timeScale = 0f;
			this.UiHud.SetActive(false);
			this.ButtonsHud.SetActive(false);
		}
		else
		{
			Time.timeScale = 1f;
			this.UiHud.SetActive(true);
			this.ButtonsHud.SetActive(true);
		}
	}
	
}
