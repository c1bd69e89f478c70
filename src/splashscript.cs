using UnityEngine;

public class splashscript : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Clears a stale flag left from an earlier run before the loading child starts.
		PlayerPrefs.SetInt ("load", 0);
		gameObject.transform.GetChild (1).gameObject.SetActive (true);
	}
	
	// Update is called once per frame
	void Update () {
		if(PlayerPrefs.GetInt("load")==1){
			// Reset before loading so the next splash does not jump straight through.
			PlayerPrefs.SetInt("load",0);
			Application.LoadLevel("mainpage");
		}
	}
}
