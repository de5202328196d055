/*
 * Holds a gift label and a ContinueScreen reference, with no behaviour.
 */
using UnityEngine;

using UnityEngine.UI;
public class Gift : MonoBehaviour {
	public Text giftText;
	public ContinueScreen obj;
}
