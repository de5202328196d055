/*
 * Loads scene 2 when the planet selection is full or when more than three planets are chosen;
 * otherwise the button does nothing.
 */
using UnityEngine;

public class loadNextlevel : MonoBehaviour
{
	public void loadNextLevel()
	{
		if (FindObjectOfType<loadLevel>().currentLevelSprites.Count == FindObjectOfType<loadLevel>().currentLevelMax)
		{
			Application.LoadLevel(2);
		}
		else if (FindObjectOfType<loadLevel>().currentLevelSprites.Count > 3)
		{
			Application.LoadLevel(2);
		}
	}
}
