/*
 * Eases an asteroid toward a point 15 units right or left and 5 units down, then destroys it after
 * four seconds and counts it on a BlastEffect.
 */
using UnityEngine;

public class MovingAstroid : MonoBehaviour {
	public bool right;
	public float speed;
	Vector2 endposition;
	// Use this for initialization
	void Start () {
		if(right)
			endposition= new Vector2(this.transform.position.x+15,this.transform.position.y-5);
		else
			endposition= new Vector2(this.transform.position.x-15,this.transform.position.y-5);
		Invoke("DeadStar",4);
	}
	
	// Update is called once per frame
	void Update () {
		// Lerping from the current position closes a deltaTime*speed share of the remaining gap
		// each frame, so the motion slows near the end.
		transform.position = Vector2.Lerp(this.transform.position,endposition,Time.deltaTime*speed);
	}

	void DeadStar(){
		FindObjectOfType<BlastEffect> ().number++;
		Destroy (this.gameObject);
	}
}
