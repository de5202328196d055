using UnityEngine;

public class AchivmentManager : MonoBehaviour {

	/// <summary>
	/// Reports the level achievement as fully reached.
	/// </summary>
	public void CallAchivment(){
		Social.ReportProgress ("YOUR_ACHIEVEMENT_ID", 100, (bool success) => {
			if(success){
				Debug.Log("achievement reported");
			}

			if(!success){
				Debug.Log("cant report achievement ");
			}
		});
	}
}
