/*
 * Fills the UI image named bar by a fixed step each frame and, once it is full, sets the load
 * preference to 1.
 */
using UnityEngine;

public class loading : MonoBehaviour {
	// Use this for initialization
	void Start () {
		GameObject.Find ("bar").GetComponent<UnityEngine.UI.Image> ().fillAmount = 0f;
		PlayerPrefs.SetInt ("load", 0);
		if (GameManager.Instance.b_load_scen) {
			Debug.Log("afedsf");
		}
	}
	
	// Update is called once per frame
	void Update () {
		if(GameObject.Find ("bar").GetComponent<UnityEngine.UI.Image> ().fillAmount<1){
			// At 0.005 per frame, filling from zero takes 200 frames, so the speed depends on the
			// frame rate.
			GameObject.Find ("bar").GetComponent<UnityEngine.UI.Image> ().fillAmount+=0.005f;
		}
		if(GameObject.Find ("bar").GetComponent<UnityEngine.UI.Image> ().fillAmount>=1){
			PlayerPrefs.SetInt("load",1);
		}
	}
}
