using UnityEngine;

/// <summary>
/// The continue screen that Gift refers to.
/// </summary>
public class ContinueScreen : MonoBehaviour {
}
