using UnityEngine;
using System.Collections;

/// <summary>
/// Choice page. Cake sets slct 1 and burger slct 2; once the loading child has filled the bar,
/// Update loads the scene for that choice.
/// </summary>
public class selectionscript : MonoBehaviour {

	public AudioSource clk;

	void Start ()
	{
		// Cleared on entry so a stale 1 can't skip the choice.
		PlayerPrefs.SetInt ("load",0);
		gameObject.transform.GetChild (1).gameObject.SetActive (false);
	}

	void Update ()
	{
		if (PlayerPrefs.GetInt ("load") == 1) {
			PlayerPrefs.SetInt ("load", 0);
			if (GameManager.Instance.slct == 1) {
				Application.LoadLevel ("cakescene");
			}
			if (GameManager.Instance.slct == 2) {
				Application.LoadLevel ("burgerscene");
			}
		}
	}

	#region buttons

	public void cakebutton()
	{
		clk.Play ();
		GameManager.Instance.slct = 1;
		gameObject.transform.GetChild (1).gameObject.SetActive (true);
	}

	public void burgerbutton()
	{
		clk.Play ();
		GameManager.Instance.slct = 2;
		gameObject.transform.GetChild (1).gameObject.SetActive (true);
	}

	#endregion
}
