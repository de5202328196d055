/*
 * Shows the planet that the current level unlocks, with a countdown to the target score, then
 * swaps in the unlocked image and briefly shows a notice when the target is reached.
 */
using UnityEngine;
using UnityEngine.UI;

public class NextunlockPlanet : MonoBehaviour {
	public Text ScoreToMake;
	public Image LockImage;
	public GameObject NowUnlocked;
	public Sprite unlockImage;
	bool isUnlocked = false;
	// Use this for initialization
	void Start () {

		// An empty unlock name in the level data hides the widget, and Update returns early for
		// the same case.
		if (FindObjectOfType<loadLevel> ().NextUnlockPlanetName == string.Empty) {
			this.gameObject.SetActive (false);
			return;
		} 
		     
			if (FindObjectOfType<loadLevel> ().NextUnlockPlanetName != null) {
				this.gameObject.SetActive (true);

				this.gameObject.GetComponent<Image> ().sprite = Resources.Load<Sprite> (FindObjectOfType<loadLevel> ().NextUnlockPlanetName);
			} else {
				this.gameObject.SetActive (false);
			}

		// MaxScoreTomake is already set because GamePlay fills it in Awake.
		ScoreToMake.text = string.Empty + FindObjectOfType<GamePlay>().MaxScoreTomake;

	}
	
	// Update is called once per frame
	void Update () {

		if (FindObjectOfType<loadLevel> ().NextUnlockPlanetName == string.Empty) {
			return;
		}

		if(GameManager.Score == FindObjectOfType<GamePlay>().MaxScoreTomake)
		{
			this.NowUnlocked.SetActive (true);
		}
		if (GameManager.Score <= FindObjectOfType<GamePlay>().MaxScoreTomake) {
			
			// Remaining points: a target of 20 with a score of 13 shows 7; the guard keeps
			// negative values off the label.
			ScoreToMake.text = string.Empty + (FindObjectOfType<GamePlay>().MaxScoreTomake - GameManager.Score);
		}

		if (GameManager.Score >= FindObjectOfType<GamePlay> ().MaxScoreTomake) {

			// The notice stays while the score is at the target and goes once it is passed.
			if (GameManager.Score > FindObjectOfType<GamePlay> ().MaxScoreTomake)
			NowUnlocked.SetActive (false);

			LockImage.sprite = unlockImage;
		}


		
	}
}
