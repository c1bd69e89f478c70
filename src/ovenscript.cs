using UnityEngine;
using System.Collections;

/// <summary>
/// Oven scene. The bowl is dragged to its place, which calls bowlcall; obowl then becomes draggable,
/// and Drag's own obowl code opens and closes the door and sets "power" pulsing. Pressing power
/// bakes and leads to "finalscene".
/// </summary>
public class ovenscript : MonoBehaviour {

	public GameObject obowl;
	public AudioSource clk,sbake;
	public ParticleSystem bake;

	void Start ()
	{
		// Cleared on entry so a stale 1 can't skip the oven.
		PlayerPrefs.SetInt ("load",0);
		gameObject.transform.GetChild (1).gameObject.SetActive (false);

		// obowl can't be dragged until the bowl is in place and bowlcall turns its collider on.
		obowl.GetComponent<BoxCollider> ().enabled = false;
	}

	void Update ()
	{
		if (PlayerPrefs.GetInt ("load") == 1) {
			PlayerPrefs.SetInt ("load", 0);
			Application.LoadLevel ("finalscene");
		}

		if (Input.GetKey (KeyCode.Escape)) {
			Application.LoadLevel ("selectionscene");
		}
	}

	#region bowl

	/// <summary>
	/// Called by Drag when the bowl lands. obowl is made draggable as cakemixing's drag coroutines
	/// do it: Drag first, the collider 0.1 s later.
	/// </summary>
	public void bowlcall()
	{
		StartCoroutine ("dragobowl");
	}

	IEnumerator dragobowl()
	{
		yield return new WaitForSeconds (0.2f);
		obowl.AddComponent<Drag> ();
		yield return new WaitForSeconds (0.1f);
		obowl.GetComponent<BoxCollider> ().enabled = true;
		iTween.MoveTo(GameObject.Find("hand"), iTween.Hash("x",obowl.transform.position.x,"y",obowl.transform.position.y+0.5f,"time",1.1f));
	}

	#endregion

	#region power

	public void powerbutton()
	{
		// Ends the pulse that Drag started when obowl went into the oven.
		iTween.Stop (GameObject.Find ("power"));
		clk.Play ();
		StartCoroutine ("p_bake");
	}

	IEnumerator p_bake()
	{
		bake.Play ();
		sbake.Play ();
		// The 1 s wait lets the bake effect play before child 1 appears.
		yield return new WaitForSeconds (1f);
		gameObject.transform.GetChild (1).gameObject.SetActive (true);
	}

	#endregion
}
