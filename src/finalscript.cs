/*
 * Shows the finished item chosen by GameManager.Instance.slct. A value of 1 shows stnd and places
 * colors, 2 shows trey and places f_burger, and each starts its own caption coroutine. The home
 * button destroys that same item, plays effects, shows an interstitial ad and activates the second
 * child. Update moves to mainpage when load becomes 1.
 */
using UnityEngine;
using System.Collections;

public class finalscript : MonoBehaviour {
	public GameObject trey,stnd;
	public AudioSource bprty,cmp,scmp,cprty;
	public ParticleSystem gd,pwr;
	/// <summary>
	/// Awake runs before Start, so the layout is set before the first frame; any slct other than 1
	/// or 2 leaves stnd and trey as the scene has them.
	/// </summary>
	public void Awake()
	{
		if (GameManager.Instance.slct == 1)
		{
			stnd.SetActive(true);
			trey.SetActive(false);
			// The Vector2 becomes a Vector3 with z 0, so local z is reset too.
			GameObject.Find("colors").transform.localPosition=new Vector2(0.12f,-0.98f);
			StartCoroutine("ctexwork");
		}

		if (GameManager.Instance.slct == 2)
		{
			stnd.SetActive(false);
			trey.SetActive(true);
			GameObject.Find("f_burger").transform.localPosition=new Vector2(2.4f,-2.33f);
			StartCoroutine("btexwork");
		}
	}
	void Start () 
	{
		PlayerPrefs.SetInt ("load",0);
		gameObject.transform.GetChild (1).gameObject.SetActive (false);
	}
	
	// Update is called once per frame
	void Update () {
		if (PlayerPrefs.GetInt ("load") == 1) {
			PlayerPrefs.SetInt ("load", 0);
			Application.LoadLevel ("mainpage");
		}
	}


	#region text

	/// <summary>
	/// Caption for slct 1: it leaves after about 2.3 s, and 1 s later gd and cmp play.
	/// </summary>
	IEnumerator ctexwork()
	{
		yield return new WaitForSeconds (0.2f);
		cprty.Play ();
		iTween.MoveTo (GameObject.Find ("ctext"), iTween.Hash ("x",0.55f,"y",1.31f,"easetype",iTween.EaseType.easeInBounce));
		yield return new WaitForSeconds (0.1f);
		iTween.ScaleTo (GameObject.Find ("ctext"), iTween.Hash ("scale",new Vector3(1.3f,1.3f,1f),"looptype",iTween.LoopType.pingPong));
		iTween.ShakeRotation (GameObject.Find ("ctext"), iTween.Hash ("amount",new Vector3(2f,2f,1f),"looptype",iTween.LoopType.pingPong));

		yield return new WaitForSeconds (2f);
		cprty.Stop ();
		iTween.MoveTo (GameObject.Find ("ctext"), iTween.Hash ("x",0.02f,"y",4.48f));

		yield return new WaitForSeconds (1f);
		gd.Play ();
		cmp.Play ();

	}

	/// <summary>
	/// Same sequence for slct 2, except its sound starts before the first wait.
	/// </summary>
	IEnumerator btexwork()
	{
		bprty.Play ();
		yield return new WaitForSeconds (0.2f);
		iTween.MoveTo (GameObject.Find("btext"), iTween.Hash ("x",0.55f,"y",1.31f,"easetype",iTween.EaseType.easeInBounce));
		yield return new WaitForSeconds (0.1f);
		iTween.ScaleTo (GameObject.Find ("btext"), iTween.Hash ("scale",new Vector3(1.3f,1.3f,1f),"looptype",iTween.LoopType.pingPong));
		iTween.ShakeRotation (GameObject.Find ("btext"), iTween.Hash ("amount",new Vector3(2f,2f,1f),"looptype",iTween.LoopType.pingPong));

		yield return new WaitForSeconds (2f);
		bprty.Stop ();
		iTween.MoveTo (GameObject.Find ("btext"), iTween.Hash ("x",0.02f,"y",4.48f));

		yield return new WaitForSeconds (1f);
		gd.Play ();
		cmp.Play ();
	}

	#endregion

	#region home

	/// <summary>
	/// The matching item is destroyed now, while playpart waits; Destroy takes effect at the end of
	/// the frame.
	/// </summary>
	public void homebutton()
	{
		StartCoroutine ("playpart");
		if (GameManager.Instance.slct == 1) 
		{
			Destroy (GameObject.Find ("colors"));
		}
		if (GameManager.Instance.slct == 2)
		{
			Destroy (GameObject.Find ("f_burger"));
		}
	}

	IEnumerator playpart()
	{
		yield return new WaitForSeconds (0.1f);
		pwr.Play ();
		scmp.Play ();
		yield return new WaitForSeconds (1f);
		Adds.ShowAdmobInterstitialAd();
		gameObject.transform.GetChild (1).gameObject.SetActive (true);
	}



	#endregion
}
