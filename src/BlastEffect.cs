using UnityEngine;

/// <summary>
/// Counts the asteroids that are gone; MovingAstroid adds one for each.
/// </summary>
public class BlastEffect : MonoBehaviour {
	public int number;
}
