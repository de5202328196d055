/*
 * Loads the level table from a JSON TextAsset and holds the current level's data across scenes.
 * Start keeps the object alive, parses every level, makes sure a level name is saved, then looks
 * it up by name. That lookup fills the target score, next level and unlock planet fields and
 * returns the planet sprites. GamePlay, NextunlockPlanet, activatePlanet and loadNextlevel read
 * these fields through FindObjectOfType.
 */
using UnityEngine;
using System.Collections.Generic;
using Boomlagoon.JSON;

public class loadLevel : MonoBehaviour
{

	public List<Sprite> currentLevelSprites;
	public TextAsset LevelData;
	public List<Level> Levels;
	public int MaxPlayerForthisLevel;
	public int currentLevelMax;
	public int MaxScoreToMake;
	public string NextLevelName;
	public string NextUnlockPlanetName;

	/// <summary>
	/// One entry of the levels array; the constructor leaves NextUnlockPlanet null until parsing
	/// sets it.
	/// </summary>
	[System.Serializable]
	public class Level
	{
		public string LevelName;
		public string NextLevel;
		public string NextUnlockPlanet;
		public List<Sprite> LevelPlanetsSprites;
		public int MaxScore;

		public Level(){
			LevelName = string.Empty;
			NextLevel = string.Empty;
			MaxScore = 0;
			LevelPlanetsSprites = new List<Sprite>();

		}
		
	}

	private  void ReadDataFromJson()
	{
		// Expects a top-level levels array whose entries hold PlanetsName, LevelName, MaxScore,
		// NextLevel and NextUnlock.
		JSONObject obj = JSONObject.Parse(LevelData.text);

	
		var arr = obj.GetArray ("levels");

		foreach (var i in arr) {
				

			JSONObject levelJson = i.Obj;

			var planetNames = levelJson.GetArray("PlanetsName");

			Level lev = new Level();

			foreach(var planetName in planetNames){
				
				// Each name is a Resources path; a name with no matching sprite adds null, which
				// activateCurrentLevelPlanets skips.
				Sprite sprt = Resources.Load<Sprite>(planetName.Str);
				lev.LevelPlanetsSprites.Add(sprt);

			}

			lev.LevelName = levelJson["LevelName"].Str;
			// int.Parse reads the Str value, which throws if that text is not an integer.
			lev.MaxScore = int.Parse(levelJson["MaxScore"].Str);
			lev.NextLevel = levelJson["NextLevel"].Str;
			lev.NextUnlockPlanet = levelJson["NextUnlock"].Str;
			this.Levels.Add(lev);



		}


		
	}


	void Start ()
	{

		DontDestroyOnLoad(this.gameObject);

		this.ReadDataFromJson();

		GameManager.FirstLevel ();
		currentLevelSprites = getPlanets (GameManager.LoadLevel ());
		activateCurrentLevelPlanets (currentLevelSprites);
		// currentLevelMax caps how many planets activatePlanet lets the player select.
		currentLevelMax = currentLevelSprites.Count;
	}
	
	public void Restart ()
	{


	 	currentLevelSprites = getPlanets (GameManager.LoadLevel ());
		activateCurrentLevelPlanets (currentLevelSprites);
		currentLevelMax = currentLevelSprites.Count;
	
	}

	/// <summary>
	/// Returns the level's own list, not a copy, so activatePlanet's Add and Remove also change the
	/// stored level. An unknown name returns an empty list and leaves the other fields unchanged.
	/// </summary>
	public List<Sprite> getPlanets(string LevelName)
	{
		
		List<Sprite> levelSprites = new List<Sprite>();

		foreach (Level i in Levels)
		{
			
			if (i.LevelName == LevelName)
			{
				Debug.Log("loading : " + i.LevelPlanetsSprites);
				levelSprites = i.LevelPlanetsSprites;
				this.MaxPlayerForthisLevel = i.LevelPlanetsSprites.Count;
				this.MaxScoreToMake = i.MaxScore;
				this.NextLevelName = i.NextLevel;
				NextUnlockPlanetName = i.NextUnlockPlanet;
				break;
			}
		}

		return levelSprites;
	}


	/// <summary>
	/// Each planet object is found by a tag equal to its sprite name, and its first child is
	/// switched on. Sprites with no tagged object, and the null of a name with no sprite, are skipped.
	/// </summary>
	public void activateCurrentLevelPlanets(List<Sprite> levelSprites)
	{

		foreach (Sprite i in levelSprites) {
			if(i != null && GameObject.FindWithTag(i.name)!=null)
			GameObject.FindWithTag (i.name).transform.GetChild (0).gameObject.SetActive(true);
		}
	}
}
