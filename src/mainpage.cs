/*
 * Runs the title screen. Start makes sure the background sound is playing and starts looping
 * tweens, and playbutton runs effects, shows an interstitial ad and then activates the second
 * child. Update moves to the selection scene when load becomes 1.
 */
using UnityEngine;
using System.Collections;

public class mainpage : MonoBehaviour {

	public AudioSource cmp,clk;
	public ParticleSystem efct,pwr;
	void Start () 
	{		
		PlayerPrefs.SetInt ("load",0);
		gameObject.transform.GetChild (1).gameObject.SetActive (false);

		// This check keeps a sound that is already playing from restarting at its beginning.
		if (!GameObject.Find ("bgsound").GetComponent<AudioSource> ().isPlaying) 
		{
			GameObject.Find ("bgsound").GetComponent<AudioSource> ().Play ();
		}

		// The ping-pong tweens below loop with no end, while the girl moves only once.
		iTween.MoveTo (GameObject.Find ("girl"), iTween.Hash ("x", 2.57f , "time" , 1f,"y",-0.11f));
	    iTween.ShakeRotation (GameObject.Find ("text"), iTween.Hash ("amount",new Vector3(2f,2f,2f),"time",1f,"looptype",iTween.LoopType.pingPong,"easetype","linear"));
		iTween.ScaleTo(GameObject.Find ("text"),iTween.Hash("scale",new Vector3(1.2f,1.2f,1f),"time",1f,"looptype",iTween.LoopType.pingPong,"easetype","linear"));
		iTween.ScaleTo(GameObject.Find ("Play"),iTween.Hash("scale",new Vector3(1.2f,1.2f,1f),"time",1f,"looptype",iTween.LoopType.pingPong,"easetype","linear"));

	}
	
	// Update is called once per frame
	void Update () {
		if (PlayerPrefs.GetInt ("load") == 1) {
			PlayerPrefs.SetInt ("load", 0);
			Application.LoadLevel ("selectionscene");
		}

	}

	public void playbutton()
	{
		clk.Play ();
		StartCoroutine ("p_play");
	}

	/// <summary>
	/// After 1 s of effects, the ad is requested and the second child shown.
	/// </summary>
	IEnumerator p_play()
	{
		pwr.Play ();
		cmp.Play ();
		yield return new WaitForSeconds (1f);
		Adds.ShowAdmobInterstitialAd();
		gameObject.transform.GetChild (1).gameObject.SetActive (true);
	}

	public void rateus()
	{
		Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Developer");
	}

	public void moregames()
	{
		Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Developer");
	}
}
