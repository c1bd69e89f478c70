/*
 * Runs a burger-making scene as a chain of timed steps. Public calls such as oilcall, breadcall,
 * egg1call, ktcpcall and nextbutton start coroutines by string name. The coroutines animate
 * objects with iTween and name completion handlers like dragbread and dragegg, which add Drag to
 * the next item and enable its collider. oilwork and ketchpwork set GameManager flags that Update
 * polls to fade a layer in, finish that step, and clear the flag. PlayerPrefs key "load" also acts
 * as a signal that Update turns into a load of finalscene.
 */
using UnityEngine;
using System.Collections;

public class burgerscript : MonoBehaviour {

	//	var object -> tk2danimatedsprite
	public GameObject ol, ospl, olyr, brd, eg, ktcp, klyr, kspl, brd1;

//	var objects -> audio
	public AudioSource sol;
	public AudioSource sktp;
	public AudioSource fre;
	public AudioSource clk;
	public AudioSource seg;
	public AudioSource brgr;
	public AudioSource cmp;
	public AudioSource scmp;

	public ParticleSystem sprl, gd, pwr;

	void Start ()
	{
		// Reset so a stale 1 left from an earlier run does not make Update jump straight to
		// finalscene.
		PlayerPrefs.SetInt ("load", 0);
		// The second child stays hidden until playpart reactivates it after the next button.
		gameObject.transform.GetChild (1).gameObject.SetActive (false);

		// The string form of StartCoroutine needs the exact method name, so renaming texwork stops
		// it from starting.
		StartCoroutine ("texwork");

		iTween.MoveTo (GameObject.Find ("hand"), iTween.Hash ("x", 1.81f, "y", 1.93f, "time", 1.2f, "delay", 3.2f));

		ospl.GetComponent<MeshRenderer>().enabled = false;
		// Alpha starts at 0 so the per-frame fade in Update begins from transparent.
		olyr.GetComponent<tk2dSprite>().color = new Color (1f, 1f, 1f, 0f);
		klyr.GetComponent<tk2dSprite>().color = new Color (1f, 1f, 1f, 0f);
		// Both flags start false, so Update does nothing for oil or ketchup until oilwork or
		// ketchpwork sets them.
		GameManager.Instance.b_oil = false;

		GameManager.Instance.ktp = false;

		// Colliders stay off until the matching drag coroutine enables them, so items can't be
		// touched early.
		brd.GetComponent<BoxCollider>().enabled = false;
		eg.GetComponent<BoxCollider>().enabled = false;

		GameObject.Find ("e_yolk").GetComponent<MeshRenderer>().enabled = false;
		GameObject.Find ("br_egg").GetComponent<MeshRenderer>().enabled = false;
		GameObject.Find ("f_egg").GetComponent<MeshRenderer>().enabled = false;
		GameObject.Find ("e_pale").GetComponent<MeshRenderer>().enabled = false;
		GameObject.Find ("fr_egg").GetComponent<MeshRenderer>().enabled = false;
		GameObject.Find ("fr_egg").GetComponent<BoxCollider>().enabled = false;

		for(int i=1; i<=7; i++)
		{
			// GameObject.Find returns null for a missing name, so objects i1 to i7 must all exist
			// or this line throws.
			GameObject.Find ("i" + i).GetComponent<BoxCollider>().enabled = false;
		}

		ktcp.GetComponent<BoxCollider>().enabled = false;
		kspl.GetComponent<MeshRenderer>().enabled = false;
		brd1.GetComponent<BoxCollider>().enabled = false;

		GameObject.Find ("fire").GetComponent<MeshRenderer>().enabled = false;
	}

	void Update()
	{
		// Polled every frame and cleared before loading, so the scene load is requested once per
		// signal.
		if(PlayerPrefs.GetInt ("load")==1)
		{
			PlayerPrefs.SetInt ("load", 0);
			Application.LoadLevel ("finalscene");
		}

		if(Input.GetKey(KeyCode.Escape))
		{
			Application.LoadLevel("selectionscene");
		}

		if(GameManager.Instance.b_oil)
		{
			// Adds 0.005 alpha per frame. Starting from 0, it passes 1 after about 200 frames, so
			// the fade time depends on frame rate.
			olyr.GetComponent<tk2dSprite>().color = new Color (1f, 1f, 1f, olyr.GetComponent<tk2dSprite>().color.a + 0.005f);
			if(olyr.GetComponent<tk2dSprite>().color.a > 1f)
			{
				ospl.GetComponent<tk2dSpriteAnimator>().Stop();
				sol.Stop();
				ospl.GetComponent<MeshRenderer>().enabled = false;

				// Sets the oil object upright again and moves it away, naming dragbread as the
				// handler when the move completes.
				iTween.RotateTo (ol, iTween.Hash ("z", 0f, "time", 1f));
				iTween.MoveTo (ol, iTween.Hash ("x", 1.28f, "y", 0.8f, "delay", 0.2f, "time", 1f, "oncomplete", "dragbread", "OnCompleteTarget", gameObject));

				sprl.Play ();
				cmp.Play ();

				// The pingPong loop keeps the bread pulsing with no end.
				iTween.ScaleTo (brd, iTween.Hash ("scale", new Vector3 (1.2f, 1.2f, 1f), "time", 1f, "looptype", iTween.LoopType.pingPong));

				// Clearing the flag makes this completion block run only once.
				GameManager.Instance.b_oil = false;
			}
		}


		if(GameManager.Instance.ktp)
		{
			klyr.GetComponent<tk2dSprite>().color = new Color (1f, 1f, 1f, klyr.GetComponent<tk2dSprite>().color.a + 0.005f);
			if(klyr.GetComponent<tk2dSprite>().color.a > 1f)
			{
				kspl.GetComponent<MeshRenderer>().enabled = false;
				sktp.Stop();

				iTween.RotateTo (ktcp, iTween.Hash ("z", 0f, "time", 1f));
				iTween.MoveTo (ktcp, iTween.Hash ("x", -8f, "y", -1.87f, "delay", 0.2f, "time", 1f, "oncomplete", "dragbread1", "OnCompleteTarget", gameObject));

				sprl.Play ();
				cmp.Play ();

				iTween.ScaleTo (brd1, iTween.Hash ("scale", new Vector3 (1.2f, 1.2f, 1f), "time", 1f, "looptype", iTween.LoopType.pingPong));

				GameManager.Instance.ktp = false;
			}
		}
	}

	/// <summary>
	/// Shows the fire, tilts the oil 50 degrees after 0.3 s, then 0.1 s later shows the spill and
	/// sets b_oil to start the fade in Update.
	/// </summary>
	IEnumerator oilwork()
	{
		GameObject.Find ("fire").GetComponent<MeshRenderer>().enabled = true;
		fre.Play ();

		yield return new WaitForSeconds (0.3f);
		iTween.RotateTo (ol, iTween.Hash ("z", 50f, "time", 1f));

		yield return new WaitForSeconds (0.1f);
		ospl.GetComponent<MeshRenderer>().enabled = true;
		ospl.GetComponent<tk2dSpriteAnimator>().Play();
		sol.Play ();
		GameManager.Instance.b_oil = true;
	}

	public void oilcall()
	{
		StartCoroutine ("oilwork");
	}

	/// <summary>
	/// Drag is added first, and the collider is enabled 0.1 s later.
	/// </summary>
	IEnumerator dragbread()
	{
		yield return new WaitForSeconds (0.2f);
		brd.AddComponent<Drag>();

		yield return new WaitForSeconds (0.1f);
		brd.GetComponent<BoxCollider>().enabled = true;
	}
	
	IEnumerator breadwork()
	{
		GameObject.Find ("smoke").GetComponent<MeshRenderer>().enabled = false;

		yield return new WaitForSeconds (2f);

		// This move gives no time, so iTween's default duration applies; dragegg is named as its
		// completion handler.
		iTween.MoveTo (GameObject.Find ("b2"), iTween.Hash ("x", -2.31f, "y", -2.02f, "oncomplete", "dragegg", "OnCompleteTarget", this.gameObject));
		sprl.Play ();
		cmp.Play ();

		yield return new WaitForSeconds (1f);

		iTween.MoveTo (GameObject.Find ("hand"), iTween.Hash ("x", -3.3f, "y", -1.32f, "time", 1.1f));
	}

	public void breadcall()
	{
		StartCoroutine ("breadwork");
	}

	IEnumerator dragegg()
	{
		yield return new WaitForSeconds (0.2f);
		eg.AddComponent<Drag>();

		yield return new WaitForSeconds (0.1f);
		eg.GetComponent<BoxCollider>().enabled = true;
	}

	/// <summary>
	/// Swaps a series of egg meshes by turning renderers on and off at set delays: the whole egg,
	/// then the broken egg, then the white and yolk, then the cooking egg, then the finished egg.
	/// </summary>
	IEnumerator egg1work()
	{
		yield return new WaitForSeconds (0.3f);
		iTween.MoveTo (eg, iTween.Hash ("x", -1.17f, "y", -1.19f, "time", 1f, "easetype", "linear"));
		iTween.RotateTo (eg, iTween.Hash ("z", -90f, "time", 1f));

		yield return new WaitForSeconds (0.1f);
		GameObject.Find ("br_egg").GetComponent<MeshRenderer>().enabled = true;
		seg.Play ();
		eg.GetComponent<MeshRenderer>().enabled = false;

		yield return new WaitForSeconds (0.2f);
		iTween.MoveTo (GameObject.Find ("br_egg"), iTween.Hash ("x", -0.21f, "y", -0.43f, "time", 1f, "easetype", "linear"));

		yield return new WaitForSeconds (0.2f);
		GameObject.Find ("br_egg").GetComponent<MeshRenderer>().enabled = false;
		GameObject.Find ("e_pale").GetComponent<MeshRenderer>().enabled = true;
		GameObject.Find ("e_yolk").GetComponent<MeshRenderer>().enabled = true;

		yield return new WaitForSeconds (0.2f);
		iTween.MoveTo (GameObject.Find ("e_yolk"), iTween.Hash ("x", -0.14f, "y", -1.53f, "time", 1f));
		
		yield return new WaitForSeconds (0.1f);
		GameObject.Find ("e_yolk").GetComponent<MeshRenderer>().enabled = false;
		GameObject.Find ("f_egg").GetComponent<MeshRenderer>().enabled = true;

		yield return new WaitForSeconds (0.2f);
		// dragfegg is named as the handler when this move completes, which makes the finished egg
		// draggable.
		iTween.MoveTo (GameObject.Find ("e_pale"), iTween.Hash ("x", 8f, "time", 1f, "oncomplete", "dragfegg", "OnCompleteTarget", this.gameObject));

		yield return new WaitForSeconds (1.5f);
		GameObject.Find ("f_egg").GetComponent<MeshRenderer>().enabled = false;
		GameObject.Find ("fr_egg").GetComponent<MeshRenderer>().enabled = true;

		yield return new WaitForSeconds (1.2f);
		// Called 2.7 s after the e_pale move starts (1.5 + 1.2 s of waits).
		iTween.ScaleTo (olyr, iTween.Hash ("scale", new Vector3 (0.6f, 0.6f, 1f), "time", 2f));

		GameObject.Find ("fire").GetComponent<MeshRenderer>().enabled = false;
		fre.Stop ();

		iTween.MoveTo (GameObject.Find ("hand"), iTween.Hash ("x", 0.16f, "y", -0.72f, "time", 1f));
	}

	public void egg1call()
	{
		StartCoroutine ("egg1work");
	}

	IEnumerator dragfegg()
	{
		yield return new WaitForSeconds (0.3f);
		GameObject.Find ("fr_egg").AddComponent<Drag>();

		yield return new WaitForSeconds (0.1f);
		GameObject.Find ("fr_egg").GetComponent<BoxCollider>().enabled = true;
	}

	IEnumerator ketchpwork()
	{
		yield return new WaitForSeconds (0.4f);
		// No time is given, so the ketchup turns over with iTween's default duration.
		iTween.RotateTo (ktcp, iTween.Hash ("z", 180f));
		yield return new WaitForSeconds (0.2f);
		kspl.GetComponent<MeshRenderer>().enabled = true;
		sktp.Play ();
		// Setting ktp starts the klyr fade handled in Update.
		GameManager.Instance.ktp = true;
	}

	public void ktcpcall()
	{
		StartCoroutine ("ketchpwork");
	}

	IEnumerator dragbread1()
	{
		yield return new WaitForSeconds (0.2f);
		brd1.AddComponent<Drag>();
		
		yield return new WaitForSeconds (0.1f);
		brd1.GetComponent<BoxCollider>().enabled = true;
	}

	/// <summary>
	/// Started from Start. The text drops in with a bounce, pulses and shakes while the sound plays
	/// for 3 s, then moves up out of place.
	/// </summary>
	IEnumerator texwork()
	{
		yield return new WaitForSeconds (0.2f);
		brgr.Play ();

		iTween.MoveTo (GameObject.Find ("text"), iTween.Hash ("x", 0.09f, "y", 1.28f, "easetype", iTween.EaseType.easeInBounce));
		yield return new WaitForSeconds (0.1f);
		iTween.ScaleTo (GameObject.Find ("text"), iTween.Hash ("scale", new Vector3(1.3f, 1.3f, 1f), "looptype", iTween.LoopType.pingPong));
		iTween.ShakeRotation (GameObject.Find ("text"), iTween.Hash ("amount", new Vector3(2f, 2f, 1f), "looptype", iTween.LoopType.pingPong));
		yield return new WaitForSeconds (3f);
		brgr.Stop ();

		iTween.MoveTo (GameObject.Find ("text"), iTween.Hash ("x", 0.02f, "y", 4.48f));
	}

	public void nextbutton ()
	{
		clk.Play ();
		StartCoroutine ("playpart");
	}
	
	/// <summary>
	/// The particles and sound start 0.1 s after the click. One second later the second child that
	/// Start hid is shown again.
	/// </summary>
	IEnumerator playpart()
	{
		yield return new WaitForSeconds (0.1f);

		pwr.Play ();
		scmp.Play ();
		yield return new WaitForSeconds (1f);
		gameObject.transform.GetChild (1).gameObject.SetActive (true);
	}
}
