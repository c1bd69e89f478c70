/*
 * Runs a cake mixing sequence in which sugar, flour, butter, milk and egg reach a bowl one after
 * another, then a mixer blends them. Each item slides in with an iTween whose oncomplete names a
 * drag coroutine that adds Drag and enables its collider, and a public call method then starts the
 * matching work coroutine. Poured stages set a flag on GameManager.Instance, and Update fades a
 * layer in each frame until its alpha passes 1, then sends that item away and brings in the next.
 * Mixing fades the layers out and mixtr in, then brings in next.
 */
using UnityEngine;
using System.Collections;

public class cakemixing : MonoBehaviour {
	/// <summary>
	/// s_lr, f_lr and mlyr are the layers that fade in as sugar, flour and milk pour; during mixing
	/// they fade out with btr and b_egg while mixtr fades in. btr is the butter piece that is
	/// dragged and parented to the bowl, and buter is moved off to x 8.
	/// </summary>
	public GameObject flr,sugr,slyer,s_lr,f_lr,buter,btr,mlk,ld,mlyr,msplsh,rck,eg,mixtr;
	public AudioSource flor,opn,sgr,mix,drp,smlk,ebrk,clk,dgh,cmp,scmp;
	public ParticleSystem ribn,pwr,gd;

	void Start ()
	{
		// Update loads the oven scene when load is 1, so clearing it here keeps a leftover 1 from
		// leaving this scene at once.
		PlayerPrefs.SetInt ("load",0);
		// The second child stays hidden until p_play activates it.
		gameObject.transform.GetChild (1).gameObject.SetActive (false);

		Adds.BannerTopCenter();
		StartCoroutine ("texwork");

		// With all four flags false, Update only polls until a work coroutine sets one.
		GameManager.Instance.b_sgr = false;
		GameManager.Instance.b_flr = false;
		GameManager.Instance.b_mlk = false;
		GameManager.Instance.mixr = false;

		// These colliders stay off until the matching drag coroutine enables them, after the item
		// has slid into place.
		sugr.GetComponent<BoxCollider> ().enabled = false;
		flr.GetComponent<BoxCollider> ().enabled = false;
		btr.GetComponent<BoxCollider> ().enabled = false;
		mlk.GetComponent<BoxCollider>().enabled =false;

		// The layers start fully transparent, because Update raises each one's alpha from here in
		// steps of 0.005.
		s_lr.GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 0f);
		f_lr.GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 0f);
		mlyr.GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 0f);
		mixtr.GetComponent<tk2dSprite>().color = new Color (1f, 1f, 1f, 0f);

		// The 2.5 s delay starts the sugar after texwork's 2.3 s of waits. When the move ends,
		// iTween calls dragsugar by its string name on this object, so renaming that coroutine
		// breaks the chain.
		iTween.MoveTo (sugr, iTween.Hash("x",2.84f,"y",-1.88f,"time",1f,"oncomplete","dragsugar","OnCompleteTarget",gameObject,"delay",2.5f));
		iTween.MoveTo(GameObject.Find("hand"), iTween.Hash("x",3.38f,"y",-0.64f,"time",1.2f,"delay",2.5f));

		// The splash and egg pieces stay hidden until milkwork and eggwork show them.
		msplsh.GetComponent<MeshRenderer> ().enabled = false;
		GameObject.Find ("b_egg").GetComponent<MeshRenderer>().enabled = false;
		GameObject.Find ("e_peal").GetComponent<MeshRenderer>().enabled = false;
		GameObject.Find ("y_egg").GetComponent<MeshRenderer>().enabled = false;
		GameObject.Find ("brk_egg").GetComponent<MeshRenderer>().enabled = false;

		// dragmixer enables this collider later.
		GameObject.Find ("mixer").GetComponent<BoxCollider> ().enabled = false;
	}
	
	void Update () 
	{
		// The flag is cleared before loading, so the next scene does not see the 1.
		if (PlayerPrefs.GetInt ("load") == 1) {
			PlayerPrefs.SetInt ("load", 0);
			Application.LoadLevel ("ovenscene");
		}

		if (Input.GetKey (KeyCode.Escape)) {
			Application.LoadLevel ("selectionscene");
		}

		// Alpha starts at 0 and grows by 0.005 each frame, so it passes 1 after about 200 frames.
		// At 60 fps that is about 3.3 s, so the pour time depends on frame rate.
		if (GameManager.Instance.b_sgr) {
			s_lr.GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, s_lr.GetComponent<tk2dSprite> ().color.a + 0.005f);
			if (s_lr.GetComponent<tk2dSprite> ().color.a > 1f) {
				GameObject.Find ("psugr").GetComponent<ParticleSystem> ().Stop ();
				sgr.Stop ();
				// psugr is parented to the bowl before the sugar box moves off to x 8, so it does
				// not follow that box.
				GameObject.Find ("psugr").transform.parent = GameObject.Find ("bowl").transform;
				iTween.RotateTo(sugr,iTween.Hash("z",0f,"time",1f));
				iTween.MoveTo (sugr, iTween.Hash("x",8f,"time",1.2f));
				cmp.Play ();
				ribn.Play ();
				iTween.MoveTo (flr, iTween.Hash("x",2.52f,"y",-1.83f,"time",1.4f,"oncomplete","dragflour","OnCompleteTarget",gameObject));
				iTween.MoveTo(GameObject.Find("hand"), iTween.Hash("x",2.97f,"y",-0.64f,"time",1.5f));
				// Clearing the flag runs this branch once; left true, the stop, move and sound
				// calls would repeat every frame.
				GameManager.Instance.b_sgr = false;
			}
		}

		// The flour stage works like the sugar stage, with the same 0.005 step; on completion the
		// butter comes in and dragbuter runs when it arrives.
		if (GameManager.Instance.b_flr) {
			f_lr.GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, f_lr.GetComponent<tk2dSprite> ().color.a + 0.005f);
			if (f_lr.GetComponent<tk2dSprite> ().color.a > 1f) {
				GameObject.Find ("pflr").GetComponent<ParticleSystem> ().Stop ();
				flor.Stop ();
				GameObject.Find ("pflr").transform.parent = GameObject.Find ("bowl").transform;
				iTween.RotateTo(flr,iTween.Hash("z",0f,"time",1f));
				iTween.MoveTo (flr, iTween.Hash("x",8f,"time",1f,"delay",0.3f));
				cmp.Play ();
				ribn.Play ();
				iTween.MoveTo (buter, iTween.Hash("x",2.65f,"y",-2.47f,"time",1.4f,"oncomplete","dragbuter","OnCompleteTarget",gameObject));
				iTween.MoveTo(GameObject.Find("hand"), iTween.Hash("x",3.15f,"y",-1.32f,"time",1.5f));
				GameManager.Instance.b_flr = false;
			}
		}

		// Once mlyr passes full alpha, the splash renderer is hidden and its animation played
		// again. Then rck slides in and dragegg runs when it arrives.
		if(GameManager.Instance.b_mlk)
		{
			mlyr.GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, mlyr.GetComponent<tk2dSprite> ().color.a + 0.005f);
			if(mlyr.GetComponent<tk2dSprite> ().color.a > 1f)
			{
				msplsh.GetComponent<MeshRenderer>().enabled =false;
				msplsh.GetComponent<tk2dSpriteAnimator>().Play();
				smlk.Stop();
				iTween.RotateTo(mlk,iTween.Hash("z",0f,"time",1f));
				iTween.MoveTo(mlk,iTween.Hash("x",8f,"time",1.2f));
				cmp.Play();
				ribn.Play();

				iTween.MoveTo(rck,iTween.Hash("x",2.88f,"y",-1.95f,"time",1.4f,"oncomplete","dragegg","OnCompleteTarget",gameObject));
				iTween.MoveTo(GameObject.Find("hand"), iTween.Hash("x",3.84f,"y",-1.43f,"time",1.5f));
				GameManager.Instance.b_mlk =false;
			}
		}

		// Each frame, five layers lose 0.005 alpha and mixtr gains 0.005.
		if (GameManager.Instance.mixr)
		{
			s_lr.GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, s_lr.GetComponent<tk2dSprite> ().color.a - 0.005f);
			f_lr.GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, f_lr.GetComponent<tk2dSprite> ().color.a - 0.005f);
			mlyr.GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, mlyr.GetComponent<tk2dSprite> ().color.a - 0.005f);
			GameObject.Find("b_egg").GetComponent<tk2dSprite>().color = new Color (1f, 1f, 1f, GameObject.Find("b_egg").GetComponent<tk2dSprite>().color.a - 0.005f);
			btr.GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, btr.GetComponent<tk2dSprite> ().color.a - 0.005f);
			mixtr.GetComponent<tk2dSprite>().color = new Color (1f, 1f, 1f, mixtr.GetComponent<tk2dSprite>().color.a + 0.005f);
			// The nested checks pass only when every fading layer is at or below 0 and mixtr is
			// above 1, so the slowest of them sets when mixing ends. iTween.Stop then ends any
			// tween still on the mixer before it moves away.
			if (s_lr.GetComponent<tk2dSprite> ().color.a <= 0f) 
			{
				if (f_lr.GetComponent<tk2dSprite> ().color.a <= 0f) 
				{
					if (mlyr.GetComponent<tk2dSprite> ().color.a <= 0f)
					{
						if (btr.GetComponent<tk2dSprite> ().color.a <= 0f)
						{
							if(mixtr.GetComponent<tk2dSprite>().color.a >1f)
							{
								if(GameObject.Find("b_egg").GetComponent<tk2dSprite> ().color.a<= 0f)
								{
									iTween.Stop(GameObject.Find("mixer"));
									mix.Stop();
									iTween.MoveTo(GameObject.Find("mixer"),iTween.Hash("x",8f,"time",1f,"delay",0.1f));
									gd.Play();
									cmp.Play();
									// Mixing is done and the next object slides in.
									iTween.MoveTo(GameObject.Find("next"),iTween.Hash("x",3.84f,"y",-2.26f,"time",1f,"delay",0.3f));

									GameManager.Instance.mixr = false;
								}
							}
						}
					}
				}
			}
		}
	}

	#region sugar

	/// <summary>
	/// Runs when the sugar's entry tween completes. Drag is added first and the collider enabled
	/// 0.1 s later; each drag coroutine below follows this same pattern.
	/// </summary>
	IEnumerator dragsugar()
	{
		yield return new WaitForSeconds (0.2f);
		sugr.AddComponent<Drag> ();
		yield return new WaitForSeconds (0.1f);	
		sugr.GetComponent<BoxCollider> ().enabled = true;
	}


	/// <summary>
	/// Tilts the sugar to 50 degrees and starts its particles and sound, then sets b_sgr so Update
	/// begins the fade.
	/// </summary>
	IEnumerator sugarwork()
	{
		yield return new WaitForSeconds (0.2f);	
		iTween.RotateTo (sugr, iTween.Hash ("z", 50f, "time", 1f));
		yield return new WaitForSeconds (0.1f);
		GameObject.Find ("psugr").GetComponent<ParticleSystem> ().Play ();
		sgr.Play ();
		GameManager.Instance.b_sgr = true;
	}


	/// <summary>
	/// Starts sugarwork by string name, so the coroutine must keep that name; every call method
	/// below does the same.
	/// </summary>
	public void sugarcall()
	{
		StartCoroutine ("sugarwork");
	}


	#endregion

	#region flour

	IEnumerator dragflour()
	{
		yield return new WaitForSeconds (0.2f);
		flr.AddComponent<Drag> ();
		yield return new WaitForSeconds (0.1f);	
		flr.GetComponent<BoxCollider> ().enabled = true;
	}

	IEnumerator flourwork()
	{
		yield return new WaitForSeconds (0.2f);	
		iTween.RotateTo (flr, iTween.Hash ("z", 50f, "time", 1f));
		yield return new WaitForSeconds (0.1f);
		GameObject.Find ("pflr").GetComponent<ParticleSystem> ().Play ();
		flor.Play ();
		GameManager.Instance.b_flr = true;
	}

	public void flourcall()
	{
		StartCoroutine ("flourwork");
	}

	#endregion

	#region butter

	IEnumerator dragbuter()
	{
		yield return new WaitForSeconds (0.2f);
		btr.AddComponent<Drag> ();
		yield return new WaitForSeconds (0.1f);	
		btr.GetComponent<BoxCollider> ().enabled = true;
	}

	/// <summary>
	/// Butter has no fade stage. btr is tweened in local coordinates and parented to the bowl, so
	/// it moves with the bowl afterwards, and 0.7 s after the drop the milk is called in from here
	/// instead of from Update.
	/// </summary>
	IEnumerator buterwork()
	{
		yield return new WaitForSeconds (0.3f);
		iTween.MoveTo(btr,iTween.Hash("x",-0.15f,"y",-0.07f,"time",1f,"islocal",true));
		drp.Play ();
		btr.transform.parent = GameObject.Find ("bowl").transform;
		yield return new WaitForSeconds (0.3f);
		iTween.MoveTo(buter,iTween.Hash("x",8f,"y",0.27f,"time",1f));
		cmp.Play ();
		ribn.Play ();
		yield return new WaitForSeconds (0.4f);
		iTween.MoveTo(mlk,iTween.Hash("x",2.91f,"y",-1.81f,"time",1f,"oncomplete","dragmilk","OnCompleteTarget",gameObject));
		iTween.MoveTo(GameObject.Find("hand"), iTween.Hash("x",3.55f,"y",-0.69f,"time",1.5f));
	}

	public void butercall()
	{
		StartCoroutine ("buterwork");
	}

	#endregion

	#region milk

	IEnumerator dragmilk()
	{
		yield return new WaitForSeconds (0.2f);
		mlk.AddComponent<Drag> ();
		yield return new WaitForSeconds (0.1f);	
		mlk.GetComponent<BoxCollider> ().enabled = true;
	}

	/// <summary>
	/// Shows the splash, starts its animation and the pour sound, then sets b_mlk for Update.
	/// </summary>
	IEnumerator milkwork()
	{
		yield return new WaitForSeconds (0.2f);	
		iTween.RotateTo (mlk, iTween.Hash ("z", 50f, "time", 1f));
		yield return new WaitForSeconds (0.1f);
		msplsh.GetComponent<MeshRenderer> ().enabled = true;
		msplsh.GetComponent<tk2dSpriteAnimator> ().Play ();
		smlk.Play ();
		GameManager.Instance.b_mlk = true;
	}

	public void milkcall()
	{
		StartCoroutine ("milkwork");
	}

	#endregion

	#region egg
	
	/// <summary>
	/// The drag goes to eg, while the Update milk branch moved rck.
	/// </summary>
	IEnumerator dragegg()
	{
		yield return new WaitForSeconds (0.2f);
		eg.AddComponent<Drag> ();
		yield return new WaitForSeconds (0.1f);	
		eg.GetComponent<BoxCollider> ().enabled = true;
	}

	/// <summary>
	/// Swaps objects in timed steps: eg moves and turns -90 degrees, then gives way to brk_egg.
	/// brk_egg gives way to e_peal and y_egg, and y_egg to b_egg, whose alpha the mixing stage
	/// fades later. After 1.5 s of waits the mixer comes in with dragmixer.
	/// </summary>
	IEnumerator eggwork()
	{
		yield return new WaitForSeconds (0.3f);
		iTween.MoveTo(eg,iTween.Hash("x",0.3f,"y",-1.65f,"time",1f,"easetype","linear"));
		iTween.RotateTo(eg,iTween.Hash("z",-90f,"time",1f));
		yield return new WaitForSeconds(0.1f);
		GameObject.Find ("brk_egg").GetComponent<MeshRenderer>().enabled = true;
		ebrk.Play ();
		eg.GetComponent<MeshRenderer>().enabled = false;
		yield return new WaitForSeconds(0.2f);
		iTween.MoveTo(GameObject.Find("brk_egg"),iTween.Hash("x",-0.42f,"y",-0.79f,"time",1f,"easetype","linear"));

		yield return new WaitForSeconds(0.2f);
		GameObject.Find ("brk_egg").GetComponent<MeshRenderer>().enabled = false;
		GameObject.Find ("e_peal").GetComponent<MeshRenderer>().enabled = true;
		GameObject.Find ("y_egg").GetComponent<MeshRenderer>().enabled = true;
		yield return new WaitForSeconds(0.2f);
		iTween.MoveTo(GameObject.Find("y_egg"),iTween.Hash("x",-0.42f,"y",-2.04f,"time",1f));

		yield return new WaitForSeconds(0.1f);
		GameObject.Find ("y_egg").GetComponent<MeshRenderer>().enabled = false;
		GameObject.Find ("b_egg").GetComponent<MeshRenderer>().enabled = true;

		yield return new WaitForSeconds(0.2f);
		iTween.MoveTo(GameObject.Find("e_peal"),iTween.Hash("x",8f,"time",1f));
		iTween.MoveTo(rck,iTween.Hash("x",8f,"time",1f));
		cmp.Play ();
		ribn.Play ();
	
		yield return new WaitForSeconds(0.2f);
		iTween.MoveTo(GameObject.Find("mixer"),iTween.Hash("x",3.09f,"y",-2.31f,"time",1f,"oncomplete","dragmixer","OnCompleteTarget",gameObject));
		iTween.MoveTo(GameObject.Find("hand"), iTween.Hash("x",3.84f,"y",-1.43f,"time",1.1f));
	}

	public void eggcall()
	{
		StartCoroutine ("eggwork");
	}
	#endregion

	#region mixer

	IEnumerator dragmixer()
	{
		yield return new WaitForSeconds (0.2f);
		GameObject.Find("mixer").AddComponent<Drag> ();
		yield return new WaitForSeconds (0.1f);	
		GameObject.Find("mixer").GetComponent<BoxCollider> ().enabled = true;
	}

	/// <summary>
	/// Shakes the mixer for 3 s and starts the mix sound, then sets mixr so Update runs the blend.
	/// </summary>
	IEnumerator mixerwork()
	{
		yield return new WaitForSeconds (0.2f);	
		iTween.ShakeRotation(GameObject.Find("mixer"),iTween.Hash("amount",new Vector3(3f,3f,3f),"time",3f));
		mix.Play ();
		GameManager.Instance.mixr = true;
	}

	public void mixercall()
	{
		StartCoroutine ("mixerwork");
	}
	#endregion

	#region next
	
	/// <summary>
	/// Plays the click, then p_play activates the second child 1 s later.
	/// </summary>
	public void nextbutton()
	{
		clk.Play ();
		StartCoroutine ("p_play");
	}

	IEnumerator p_play()
	{
		scmp.Play ();
		pwr.Play ();
		yield return new WaitForSeconds (1f);
		gameObject.transform.GetChild (1).gameObject.SetActive (true);
	}

	#endregion

	#region text

	/// <summary>
	/// The caption drops in with a bounce, grows, and shakes on a ping-pong loop. After 2 s its
	/// sound stops and it moves up to y 4.48.
	/// </summary>
	IEnumerator texwork()
	{
		yield return new WaitForSeconds (0.2f);
		dgh.Play ();
		iTween.MoveTo (GameObject.Find ("text"), iTween.Hash ("x",-0.14f,"y",0.89f,"easetype",iTween.EaseType.easeInBounce));

		yield return new WaitForSeconds (0.1f);
		iTween.ScaleTo (GameObject.Find ("text"), iTween.Hash ("scale",new Vector3(1.3f,1.3f,1f)));
		iTween.ShakeRotation (GameObject.Find ("text"), iTween.Hash ("amount",new Vector3(2f,2f,1f),"looptype",iTween.LoopType.pingPong));

		yield return new WaitForSeconds (2f);
		dgh.Stop ();
		iTween.MoveTo (GameObject.Find ("text"), iTween.Hash ("x",0.02f,"y",4.48f));
	}

	#endregion
}
