/*
 * Makes a scene object follow the mouse while its button is held, and turns these drags into steps
 * of a staged sequence keyed by the object's name or tag. A press records the start position in
 * the GameManager singleton, hides the cursor and plays per-object cues such as a click sound and
 * a tween of the shared "hand" object. Each drag frame moves the object and tests its world
 * position against a fixed rectangle for its name. A drop inside the rectangle snaps the object to
 * a set spot and destroys this component, then notifies a controller (cakemixing, ovenscript or
 * burgerscript), enables the next item's collider, or plays further cues. A release anywhere else
 * puts the object back at the recorded start, and listeners can follow the press, each move and
 * the end of a drag through three events.
 */
using UnityEngine;

/// <summary>
/// Mouse callbacks such as OnMouseDown only reach objects with a collider. Unity adds a BoxCollider
/// when this component is added to an object without one, and the drop steps below enable the next
/// item's BoxCollider so that it starts taking drags.
/// </summary>
[RequireComponent (typeof (BoxCollider))]

public class Drag : MonoBehaviour {
	/// <summary>
	/// Raised with no arguments after the cursor is hidden on a press and before the start position
	/// is recorded. Every raise checks for null, so an event with no subscribers is skipped.
	/// </summary>
	public event System.Action ActionDownEvent;
	/// <summary>
	/// Raised every drag frame after the object has moved and before the drop-zone tests.
	/// </summary>
	public event System.Action ActionMoveEvent;
	/// <summary>
	/// Raised once per drag, either by OnMouseUp on a normal release or by OnDestroy when a drop
	/// has removed this component mid-drag.
	/// </summary>
	public event System.Action ActionUpEvent;
	/// <summary>
	/// Only its z is read, as the depth passed to ScreenToWorldPoint. Nothing in this class assigns
	/// it, so that depth stays at the default zero.
	/// </summary>
	private Vector3 screenPoint;
	/// <summary>
	/// World-space gap between the object's position and the point under the cursor at press time.
	/// It lets the object keep the spot where it was grabbed instead of jumping so that its
	/// position sits on the cursor.
	/// </summary>
	private Vector3 offset;
	
	void OnMouseDown() {
		// Example: the object is at (1, 2) and the cursor maps to (0.5, 1.5), giving an offset of
		// (0.5, 0.5). Camera.main must exist, or this line throws.
		offset =gameObject.transform.position -Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x,Input.mousePosition.y,screenPoint.z));
		// Cursor visibility is one global setting shared by every Drag. OnMouseUp and OnDestroy
		// show it again, and OnDestroy reads it to tell whether a drag is still open.
		Cursor.visible = false;
		if(ActionDownEvent != null){
			ActionDownEvent();
		}
		// GameManager holds one start slot for all Drag objects, and OnMouseUp copies it back. It
		// is taken after ActionDownEvent, so a subscriber that moves the object changes the spot
		// it returns to.
		GameManager.Instance.is_old_position = gameObject.transform.position;
		
		// The checks below are separate ifs, not else-ifs, so every block whose name or tag
		// matches runs. Each GameObject.Find looks up an active object by name, and the chained
		// call throws if that object is missing or inactive.
		if(gameObject.transform.name =="obowl"){
			GameObject.Find ("i_click").GetComponent<AudioSource>().Play ();
			// The door is scaled to 0.1 on x over one second while obowl shrinks to 0.7. A drop of
			// obowl into its zone scales the door back to 1.
			iTween.ScaleTo(GameObject.Find ("door"),iTween.Hash ("scale",new Vector3(0.1f,1,1),"time",1f));
			GameObject.Find ("odoor").GetComponent<AudioSource>().Play ();
			iTween.ScaleTo(GameObject.Find ("obowl"),iTween.Hash ("scale", new Vector3(0.7f,0.7f,1),"time",1f));
			iTween.MoveTo (GameObject.Find("hand"), iTween.Hash ("x", 4.27f, "y",-0.17f,"time",1.2f));
			
			
		}
		// A bowl press sends the hand to (-1.62, -1.06). A bowl release sends it to (2.01, -1.05)
		// and, unlike most releases, plays no click.
		if(gameObject.transform.name =="bowl"){
			GameObject.Find ("i_click").GetComponent<AudioSource>().Play ();
			iTween.MoveTo (GameObject.Find("hand"), iTween.Hash ("x", -1.62f, "y",-1.06f,"time",1.1f));
			
		}
		if(gameObject.transform.name =="oil"){
			iTween.ScaleTo(GameObject.Find ("oil"),iTween.Hash ("scale", new Vector3(1,1,1),"time",1f));
			GameObject.Find ("i_click").GetComponent<AudioSource>().Play ();
			iTween.MoveTo (GameObject.Find("hand"), iTween.Hash ("x", 0.59f, "y",-0.47f,"time",1.1f));
			
		}
		if(gameObject.transform.name =="b2"){
			// Brings b2 to scale 1 over one second. If the drag ends with a release rather than a
			// drop, OnMouseUp restarts its pingPong pulse toward 1.2.
			iTween.ScaleTo(GameObject.Find ("b2"),iTween.Hash ("scale", new Vector3(1,1,1),"time",1f));
			GameObject.Find ("i_click").GetComponent<AudioSource>().Play ();
			iTween.MoveTo (GameObject.Find("hand"), iTween.Hash ("x", 0.2f, "y",-0.51f,"time",1.1f));
			
		}
		// This block matches by tag, so every object tagged i_item gets this scale and hand
		// target, including one whose name also matches another block.
		if(gameObject.transform.tag =="i_item"){
			iTween.ScaleTo(gameObject,iTween.Hash ("scale", new Vector3(1,1,1),"time",1f));
			GameObject.Find ("i_click").GetComponent<AudioSource>().Play ();
			iTween.MoveTo (GameObject.Find("hand"), iTween.Hash ("x", -1.92f, "y",-0.42f,"time",1.1f));
			
		}
		if(gameObject.transform.name =="ketcp"){
			iTween.ScaleTo(GameObject.Find ("ketcp"),iTween.Hash ("scale", new Vector3(1,1,1),"time",1f));
			GameObject.Find ("i_click").GetComponent<AudioSource>().Play ();
			iTween.MoveTo (GameObject.Find("hand"), iTween.Hash ("x", -1.93f, "y", -0.35f,"time",1.1f));
			
		}
		// b1 uses the same hand target as i_item objects, (-1.92, -0.42).
		if(gameObject.transform.name =="b1"){
			iTween.ScaleTo(GameObject.Find ("b1"),iTween.Hash ("scale", new Vector3(1,1,1),"time",1f));
			GameObject.Find ("i_click").GetComponent<AudioSource>().Play ();
			iTween.MoveTo (GameObject.Find("hand"), iTween.Hash ("x", -1.92f, "y",-0.42f,"time",1.1f));
			
		}
		// Flour, sugar, milk, butter, egg, b_egg1 and mixer all send the hand to the same point,
		// (-0.15, -0.98), on a press.
		if(gameObject.transform.name =="flour"){
			
			GameObject.Find ("i_click").GetComponent<AudioSource>().Play ();
			iTween.MoveTo (GameObject.Find("hand"), iTween.Hash ("x", -0.15f, "y",-0.98f,"time",1.1f));
			
		}
		
		if(gameObject.transform.name =="sugar"){
			
			GameObject.Find ("i_click").GetComponent<AudioSource>().Play ();
			iTween.MoveTo (GameObject.Find("hand"), iTween.Hash ("x", -0.15f, "y",-0.98f,"time",1.1f));
			
		}
		
		if(gameObject.transform.name =="milk"){
			
			GameObject.Find ("i_click").GetComponent<AudioSource>().Play ();
			iTween.MoveTo (GameObject.Find("hand"), iTween.Hash ("x", -0.15f, "y",-0.98f,"time",1.1f));
			
		}
		
		if(gameObject.transform.name =="butter"){
			
			GameObject.Find ("i_click").GetComponent<AudioSource>().Play ();
			iTween.MoveTo (GameObject.Find("hand"), iTween.Hash ("x", -0.15f, "y",-0.98f,"time",1.1f));
			
		}
		
		if(gameObject.transform.name =="egg"){
			
			GameObject.Find ("i_click").GetComponent<AudioSource>().Play ();
			iTween.MoveTo (GameObject.Find("hand"), iTween.Hash ("x", -0.15f, "y",-0.98f,"time",1.1f));
			
		}
		
		if(gameObject.transform.name =="b_egg1"){
			
			GameObject.Find ("i_click").GetComponent<AudioSource>().Play ();
			iTween.MoveTo (GameObject.Find("hand"), iTween.Hash ("x", -0.15f, "y",-0.98f,"time",1.1f));
			
		}
		
		if(gameObject.transform.name =="mixer"){
			
			GameObject.Find ("i_click").GetComponent<AudioSource>().Play ();
			iTween.MoveTo (GameObject.Find("hand"), iTween.Hash ("x", -0.15f, "y",-0.98f,"time",1.1f));
			
		}
		if(gameObject.transform.name =="fr_egg"){
			GameObject.Find ("i_click").GetComponent<AudioSource>().Play ();
			iTween.MoveTo (GameObject.Find("hand"), iTween.Hash ("x", -1.9f, "y",-1.05f,"time",1.1f));
			
		}
		
	}
	void OnMouseDrag(){
		// Example: with an offset of (0.5, 0.5), a cursor that maps to (2, 2) puts the object at
		// (2.5, 2.5).
		Vector3 curScreenPoint = new Vector3(Input.mousePosition.x,Input.mousePosition.y,screenPoint.z);
		Vector3 curpos = Camera.main.ScreenToWorldPoint(curScreenPoint)+offset;
		transform.position = curpos;
		if(ActionMoveEvent != null){
			// Raised before the drop tests, so a listener sees the unsnapped position even on the
			// frame when a drop snaps the object.
			ActionMoveEvent();
		}
		
		
		// Each block below tests the world position against a rectangle with strict bounds, so a
		// value exactly on an edge does not count. For sugar, a position of (0, -1) passes because
		// -1.64 < 0 < 0.94 and -2.98 < -1 < -0.52.
		if(gameObject.transform.name == "sugar"){
			
			if(gameObject.transform.position.x > -1.64f){
				if(gameObject.transform.position.x < 0.94f){
					
					if(gameObject.transform.position.y > -2.98f){
						if(gameObject.transform.position.y < -0.52f){
							
							
							// Once the item is placed, the hand is sent to x 8, away from its
							// press-time target.
							iTween.MoveTo (GameObject.Find("hand"), iTween.Hash ("x", 8f, "y",-0.98f,"time",1.1f));
							
							GameObject.Find("sugar").transform.position =new Vector2(0.92f,-1.5f);
							
							
							
							// Removing this component is what keeps the object in place. Destroy
							// takes effect at the end of the frame, so OnMouseUp never runs for
							// this drag and the snap back to the start position is skipped. It
							// also stops any further dragging; OnDestroy shows the cursor and
							// raises ActionUpEvent instead.
							Destroy (GameObject.Find("sugar").GetComponent<Drag>());
							// The controller call runs on this same frame, after the snap.
							// cakeobject must exist and carry a cakemixing component.
							GameObject.Find("cakeobject").GetComponent<cakemixing>().sugarcall ();
						}
					}
				}
			}
		}
		
		
		// Flour, butter, milk, egg and mixer use sugar's rectangle. They differ only in snap spot,
		// extra cues and which cakemixing method they call.
		if(gameObject.transform.name == "flour"){
			
			if(gameObject.transform.position.x > -1.64f){
				if(gameObject.transform.position.x < 0.94f){
					
					if(gameObject.transform.position.y > -2.98f){
						if(gameObject.transform.position.y < -0.52f){
							
							
							iTween.MoveTo (GameObject.Find("hand"), iTween.Hash ("x", 8f, "y",-0.98f,"time",1.1f));
							
							GameObject.Find("flour").transform.position =new Vector2(0.92f,-1.5f);
							
							
							
							Destroy (GameObject.Find("flour").GetComponent<Drag>());
							GameObject.Find("cakeobject").GetComponent<cakemixing>().flourcall ();
						}
					}
				}
			}
		}
		
		if(gameObject.transform.name == "butter"){
			
			if(gameObject.transform.position.x > -1.64f){
				if(gameObject.transform.position.x < 0.94f){
					
					if(gameObject.transform.position.y > -2.98f){
						if(gameObject.transform.position.y < -0.52f){
							
							
							iTween.MoveTo (GameObject.Find("hand"), iTween.Hash ("x", 8f, "y",-0.98f,"time",1.1f));
							
							// This sets localPosition, which is relative to the parent, while
							// sugar and flour set the world position. The two agree only when the
							// parent sits at the origin with no rotation or scale.
							GameObject.Find("butter").transform.localPosition =new Vector2(-3.06f,1.39f);
							
							
							
							Destroy (GameObject.Find("butter").GetComponent<Drag>());
							GameObject.Find("cakeobject").GetComponent<cakemixing>().butercall ();
						}
					}
				}
			}
		}
		
		if(gameObject.transform.name == "milk"){
			
			if(gameObject.transform.position.x > -1.64f){
				if(gameObject.transform.position.x < 0.94f){
					
					if(gameObject.transform.position.y > -2.98f){
						if(gameObject.transform.position.y < -0.52f){
							
							iTween.MoveTo (GameObject.Find("hand"), iTween.Hash ("x", 8f, "y",-0.98f,"time",1.1f));
							
							GameObject.Find("milk").transform.localPosition =new Vector2(0.81f,-1.4f);
							
							
							
							
							Destroy (GameObject.Find("milk").GetComponent<Drag>());
							// Milk's drop also plays the b_open sound and slides lid to x 8 before
							// cakemixing is notified.
							GameObject.Find ("b_open").GetComponent<AudioSource>().Play ();
							iTween.MoveTo (GameObject.Find ("lid"),iTween.Hash ("x", 8f,"time",1f));
							GameObject.Find("cakeobject").GetComponent<cakemixing>().milkcall ();
						}
					}
				}
			}
		}
		
		if(gameObject.transform.name == "egg"){
			
			if(gameObject.transform.position.x > -1.64f){
				if(gameObject.transform.position.x < 0.94f){
					
					if(gameObject.transform.position.y > -2.98f){
						if(gameObject.transform.position.y < -0.52f){
							
							iTween.MoveTo (GameObject.Find("hand"), iTween.Hash ("x", 8f, "y",-0.98f,"time",1.1f));
							
							GameObject.Find("egg").transform.localPosition =new Vector2(-0.42f,-0.79f);
							
							
							
							
							Destroy (GameObject.Find("egg").GetComponent<Drag>());
							
							GameObject.Find("cakeobject").GetComponent<cakemixing>().eggcall ();
						}
					}
				}
			}
		}
		
		if(gameObject.transform.name == "mixer"){
			
			if(gameObject.transform.position.x > -1.64f){
				if(gameObject.transform.position.x < 0.94f){
					
					if(gameObject.transform.position.y > -2.98f){
						if(gameObject.transform.position.y < -0.52f){
							
							
							iTween.MoveTo (GameObject.Find("hand"), iTween.Hash ("x", 8f, "y",-0.98f,"time",1.1f));
							
							GameObject.Find("mixer").transform.localPosition =new Vector2(-0.19f,-1.62f);
							
							
							
							Destroy (GameObject.Find("mixer").GetComponent<Drag>());
							// The mixer's tk2dSprite is switched to the frame named mixer-3 before
							// cakemixing hears of the drop.
							GameObject.Find("mixer").GetComponent<tk2dSprite>().SetSprite("mixer-3");
							GameObject.Find ("cakeobject").GetComponent<cakemixing>().mixercall ();
						}
					}
				}
			}
		}
		
		if(gameObject.transform.name == "bowl"){
			
			// The bowl has its own zone, x between -2.91 and -0.68 and y between -2.87 and -0.78,
			// and reports to ovenscript instead of cakemixing.
			if(gameObject.transform.position.x >  -2.91f){
				if(gameObject.transform.position.x < -0.68f){
					
					if(gameObject.transform.position.y > -2.87f){
						if(gameObject.transform.position.y < -0.78f){
							
							iTween.MoveTo (GameObject.Find("hand"), iTween.Hash ("x", 8f, "y",-0.98f,"time",1f));
							
							GameObject.Find("bowl").transform.localPosition =new Vector2(-0.46f,-1.36f);
							
							
							
							
							Destroy (GameObject.Find("bowl").GetComponent<Drag>());
							
							GameObject.Find("ovenobject").GetComponent<ovenscript>().bowlcall ();
						}
					}
				}
			}
		}
		
		if(gameObject.transform.name == "obowl"){
			
			// obowl's zone is x 2.87 to 4.83 and y -1.9 to 0.4. Its drop notifies no controller.
			// Instead it closes the door opened on the press and starts power pulsing.
			if(gameObject.transform.position.x >  2.87f){
				if(gameObject.transform.position.x < 4.83f){
					
					if(gameObject.transform.position.y > -1.9f){
						if(gameObject.transform.position.y < 0.4f){
							
							iTween.MoveTo (GameObject.Find("hand"), iTween.Hash ("x", 8f, "y",-1.06f,"time",1.3f));
							
							GameObject.Find("obowl").transform.localPosition =new Vector2(3.89f,-0.93f);
							
							
							
							
							Destroy (GameObject.Find("obowl").GetComponent<Drag>());
							iTween.ScaleTo(GameObject.Find ("door"),iTween.Hash ("scale",new Vector3(1,1,1),"time",1f));
							GameObject.Find ("odoor").GetComponent<AudioSource>().Play ();
							
							// pingPong makes power swing back and forth toward 1.2, and no end is
							// set here.
							iTween.ScaleTo(GameObject.Find ("power"),iTween.Hash ("scale",new Vector3(1.2f,1.2f,1),"time",1f,"looptype",iTween.LoopType.pingPong));
						}
					}
				}
			}
		}
		if(gameObject.transform.name == "oil"){
			
			// Oil, b2 and b_egg1 share this zone and each report to burgerscript.
			if(gameObject.transform.position.x > -1.43f){
				if(gameObject.transform.position.x < 1.05f){
					
					if(gameObject.transform.position.y > -2.34f){
						if(gameObject.transform.position.y < 0.04f){
							
							iTween.MoveTo (GameObject.Find("hand"), iTween.Hash ("x", 8f, "y",-0.47f,"time",1.1f));
							
							GameObject.Find("oil").transform.position =new Vector2(1.24f,-1.09f);
							
							
							
							
							Destroy (GameObject.Find("oil").GetComponent<Drag>());
							
							// Like milk's drop, oil's drop slides lid to x 8.
							iTween.MoveTo (GameObject.Find("lid"),iTween.Hash ("x", 8f,"time",1f));
							GameObject.Find("burgerobject").GetComponent<burgerscript>().oilcall ();
						}
					}
				}
			}
		}
		if(gameObject.transform.name == "b2"){
			
			if(gameObject.transform.position.x > -1.43f){
				if(gameObject.transform.position.x < 1.05f){
					
					if(gameObject.transform.position.y > -2.34f){
						if(gameObject.transform.position.y < 0.04f){
							
							iTween.MoveTo (GameObject.Find("hand"), iTween.Hash ("x", 8f, "y",-0.51f,"time",1.1f));
							
							GameObject.Find("b2").transform.localPosition =new Vector2(-0.09f,0.71f);
							
							
							
							
							Destroy (GameObject.Find("b2").GetComponent<Drag>());
							
							GameObject.Find("burgerobject").GetComponent<burgerscript>().breadcall ();
						}
					}
				}
			}
		}
		if(gameObject.transform.name == "b_egg1"){
			
			if(gameObject.transform.position.x > -1.43f){
				if(gameObject.transform.position.x < 1.05f){
					
					if(gameObject.transform.position.y > -2.34f){
						if(gameObject.transform.position.y < 0.04f){
							
							// Unlike the oil and b2 drops, this one sends the hand to x -8.
							iTween.MoveTo (GameObject.Find("hand"), iTween.Hash ("x", -8f, "y",-0.98f,"time",1.1f));
							
							GameObject.Find("b_egg1").transform.position =new Vector2(-0.21f,-0.43f);
							
							
							
							
							Destroy (GameObject.Find("b_egg1").GetComponent<Drag>());
							
							GameObject.Find("burgerobject").GetComponent<burgerscript>().egg1call ();
						}
					}
				}
			}
		}
		// fr_egg, i1 to i7, ketcp and b1 all share this zone. Dropping fr_egg starts a chain in
		// which each drop enables the collider of the next item and starts its pulse, from i1
		// through i7 and then ketcp.
		if(gameObject.transform.name == "fr_egg"){
			
			if(gameObject.transform.position.x > -3.13f){
				if(gameObject.transform.position.x < -1.31f){
					
					if(gameObject.transform.position.y >  -2.71f){
						if(gameObject.transform.position.y < -0.67f){
							
							iTween.MoveTo (GameObject.Find("hand"), iTween.Hash ("x", -8f, "y",-1.06f,"time",1f));
							
							GameObject.Find("fr_egg").transform.localPosition =new Vector2(-2.31f,0.1f);
							
							Destroy (GameObject.Find("fr_egg").GetComponent<Drag>());
							// The buterfly particles and the cmplt sound play on every drop from
							// fr_egg through i7.
							GameObject.Find("buterfly").GetComponent<ParticleSystem>().Play ();
							
							
							
							GameObject.Find ("cmplt").GetComponent<AudioSource>().Play ();
							// No time is given here, unlike the release pulses. pingPong makes the
							// next item swing toward 1.2 as a cue.
							iTween.ScaleTo(GameObject.Find ("i1"),iTween.Hash ("scale", new Vector3(1.2f,1.2f,1),"looptype",iTween.LoopType.pingPong));
							// Enabling this collider is what lets the next item receive mouse
							// events and so start its own drag.
							GameObject.Find ("i1").GetComponent<BoxCollider>().enabled =true;
						}
					}
				}
			}
		}
		if(gameObject.transform.name == "i1"){
			
			if(gameObject.transform.position.x > -3.13f){
				if(gameObject.transform.position.x < -1.31f){
					
					if(gameObject.transform.position.y >  -2.71f){
						if(gameObject.transform.position.y < -0.67f){
							
							iTween.MoveTo (GameObject.Find("hand"), iTween.Hash ("x", -8f, "y",-0.47f,"time",1.1f));
							
							GameObject.Find("i1").transform.localPosition =new Vector2(-2.31f,0.18f);
							
							Destroy (GameObject.Find("i1").GetComponent<Drag>());
							GameObject.Find("buterfly").GetComponent<ParticleSystem>().Play ();
							
							
							
							GameObject.Find ("cmplt").GetComponent<AudioSource>().Play ();
							iTween.ScaleTo(GameObject.Find ("i2"),iTween.Hash ("scale", new Vector3(1.2f,1.2f,1),"looptype",iTween.LoopType.pingPong));
							GameObject.Find ("i2").GetComponent<BoxCollider>().enabled =true;
						}
					}
				}
			}
		}
		
		if(gameObject.transform.name == "i2"){
			
			if(gameObject.transform.position.x > -3.13f){
				if(gameObject.transform.position.x < -1.31f){
					
					if(gameObject.transform.position.y >  -2.71f){
						if(gameObject.transform.position.y < -0.67f){
							
							iTween.MoveTo (GameObject.Find("hand"), iTween.Hash ("x", -8f, "y",-0.47f,"time",1.1f));
							
							GameObject.Find("i2").transform.localPosition =new Vector2(-2.29f,0.28f);
							
							Destroy (GameObject.Find("i2").GetComponent<Drag>());
							GameObject.Find("buterfly").GetComponent<ParticleSystem>().Play ();
							
							
							
							GameObject.Find ("cmplt").GetComponent<AudioSource>().Play ();
							iTween.ScaleTo(GameObject.Find ("i3"),iTween.Hash ("scale", new Vector3(1.2f,1.2f,1),"looptype",iTween.LoopType.pingPong));
							GameObject.Find ("i3").GetComponent<BoxCollider>().enabled =true;
						}
					}
				}
			}
		}
		if(gameObject.transform.name == "i3"){
			
			if(gameObject.transform.position.x > -3.13f){
				if(gameObject.transform.position.x < -1.31f){
					
					if(gameObject.transform.position.y >  -2.71f){
						if(gameObject.transform.position.y < -0.67f){
							
							iTween.MoveTo (GameObject.Find("hand"), iTween.Hash ("x", -8f, "y",-0.47f,"time",1.1f));
							
							GameObject.Find("i3").transform.localPosition =new Vector2(-2.36f,0.29f);
							
							Destroy (GameObject.Find("i3").GetComponent<Drag>());
							GameObject.Find("buterfly").GetComponent<ParticleSystem>().Play ();
							
							
							
							GameObject.Find ("cmplt").GetComponent<AudioSource>().Play ();
							iTween.ScaleTo(GameObject.Find ("i4"),iTween.Hash ("scale", new Vector3(1.2f,1.2f,1),"looptype",iTween.LoopType.pingPong));
							GameObject.Find ("i4").GetComponent<BoxCollider>().enabled =true;
						}
					}
				}
			}
		}
		if(gameObject.transform.name == "i4"){
			
			if(gameObject.transform.position.x > -3.13f){
				if(gameObject.transform.position.x < -1.31f){
					
					if(gameObject.transform.position.y >  -2.71f){
						if(gameObject.transform.position.y < -0.67f){
							
							iTween.MoveTo (GameObject.Find("hand"), iTween.Hash ("x", -8f, "y",-0.47f,"time",1.1f));
							
							GameObject.Find("i4").transform.localPosition =new Vector2(-2.41f,0.27f);
							
							Destroy (GameObject.Find("i4").GetComponent<Drag>());
							GameObject.Find("buterfly").GetComponent<ParticleSystem>().Play ();
							
							
							
							GameObject.Find ("cmplt").GetComponent<AudioSource>().Play ();
							iTween.ScaleTo(GameObject.Find ("i5"),iTween.Hash ("scale", new Vector3(1.2f,1.2f,1),"looptype",iTween.LoopType.pingPong));
							GameObject.Find ("i5").GetComponent<BoxCollider>().enabled =true;
						}
					}
				}
			}
		}
		if(gameObject.transform.name == "i5"){
			
			if(gameObject.transform.position.x > -3.13f){
				if(gameObject.transform.position.x < -1.31f){
					
					if(gameObject.transform.position.y >  -2.71f){
						if(gameObject.transform.position.y < -0.67f){
							
							iTween.MoveTo (GameObject.Find("hand"), iTween.Hash ("x", -8f, "y",-0.47f,"time",1.1f));
							
							GameObject.Find("i5").transform.localPosition =new Vector2(-2.45f,0.22f);
							
							Destroy (GameObject.Find("i5").GetComponent<Drag>());
							GameObject.Find("buterfly").GetComponent<ParticleSystem>().Play ();
							
							
							
							GameObject.Find ("cmplt").GetComponent<AudioSource>().Play ();
							iTween.ScaleTo(GameObject.Find ("i6"),iTween.Hash ("scale", new Vector3(1.2f,1.2f,1),"looptype",iTween.LoopType.pingPong));
							GameObject.Find ("i6").GetComponent<BoxCollider>().enabled =true;
						}
					}
				}
			}
		}
		if(gameObject.transform.name == "i6"){
			
			if(gameObject.transform.position.x > -3.13f){
				if(gameObject.transform.position.x < -1.31f){
					
					if(gameObject.transform.position.y >  -2.71f){
						if(gameObject.transform.position.y < -0.67f){
							
							iTween.MoveTo (GameObject.Find("hand"), iTween.Hash ("x", -8f, "y",-0.47f,"time",1.1f));
							
							GameObject.Find("i6").transform.localPosition =new Vector2(-2.29f,0.38f);
							
							Destroy (GameObject.Find("i6").GetComponent<Drag>());
							GameObject.Find("buterfly").GetComponent<ParticleSystem>().Play ();
							
							GameObject.Find ("cmplt").GetComponent<AudioSource>().Play ();
							iTween.ScaleTo(GameObject.Find ("i7"),iTween.Hash ("scale", new Vector3(1.2f,1.2f,1),"looptype",iTween.LoopType.pingPong));
							GameObject.Find ("i7").GetComponent<BoxCollider>().enabled =true;
						}
					}
				}
			}
		}
		if(gameObject.transform.name == "i7"){
			
			if(gameObject.transform.position.x > -3.13f){
				if(gameObject.transform.position.x < -1.31f){
					
					if(gameObject.transform.position.y >  -2.71f){
						if(gameObject.transform.position.y < -0.67f){
							
							iTween.MoveTo (GameObject.Find("hand"), iTween.Hash ("x", -8f, "y",-0.47f,"time",1.1f));
							
							GameObject.Find("i7").transform.localPosition =new Vector2(-2.3f,0.45f);
							
							Destroy (GameObject.Find("i7").GetComponent<Drag>());
							GameObject.Find("buterfly").GetComponent<ParticleSystem>().Play ();
							
							
							
							GameObject.Find ("cmplt").GetComponent<AudioSource>().Play ();
							// ketcp pulses with loop rather than pingPong, so each cycle restarts
							// instead of swinging back.
							iTween.ScaleTo(GameObject.Find ("ketcp"),iTween.Hash ("scale", new Vector3(1.2f,1.2f,1),"looptype",iTween.LoopType.loop));
							GameObject.Find ("ketcp").GetComponent<BoxCollider>().enabled =true;
							
							// This second hand move in the block aims at (-2.99, -0.9), the same
							// target OnMouseUp uses when ketcp is released.
							iTween.MoveTo (GameObject.Find("hand"), iTween.Hash ("x", -2.99f, "y",-0.9f,"time",1.1f));
							
						}
					}
				}
			}
		}
		
		if(gameObject.transform.name == "ketcp"){
			
			if(gameObject.transform.position.x > -3.13f){
				if(gameObject.transform.position.x < -1.31f){
					
					if(gameObject.transform.position.y >  -2.71f){
						if(gameObject.transform.position.y < -0.67f){
							
							iTween.MoveTo (GameObject.Find("hand"), iTween.Hash ("x", -8f, "y",-0.47f,"time",1.1f));
							
							GameObject.Find("ketcp").transform.localPosition =new Vector2(-2.34f,-0.91f);
							
							
							
							
							Destroy (GameObject.Find("ketcp").GetComponent<Drag>());
							// ketcp reports to burgerscript through ktcpcall, like oil, b2 and
							// b_egg1 through their own methods.
							GameObject.Find("burgerobject").GetComponent<burgerscript>().ktcpcall ();
						}
					}
				}
			}
		}
		
		if(gameObject.transform.name == "b1"){
			
			if(gameObject.transform.position.x > -3.13f){
				if(gameObject.transform.position.x < -1.31f){
					
					if(gameObject.transform.position.y >  -2.71f){
						if(gameObject.transform.position.y < -0.67f){
							
							iTween.MoveTo (GameObject.Find("hand"), iTween.Hash ("x", -8f, "y",-0.51f,"time",1.1f));
							
							GameObject.Find("b1").transform.localPosition =new Vector2(-2.31f,0.55f);
							
							
							
							Destroy (GameObject.Find("b1").GetComponent<Drag>());
							// b1's drop calls no controller. It plays the Gud particles and the
							// cmplt sound, then slides next to (3.91, -1.88) after a 0.3 second
							// delay.
							GameObject.Find("Gud").GetComponent<ParticleSystem>().Play ();
							GameObject.Find ("cmplt").GetComponent<AudioSource>().Play ();
							iTween.MoveTo (GameObject.Find("next"), iTween.Hash ("x", 3.91f, "y",-1.88f,"delay",0.3f,"time",1f));
						}
					}
				}
			}
		}
	}
	/// <summary>
	/// Handles a release that ends a drag without a drop. It shows the cursor, raises ActionUpEvent
	/// and then returns the object to the start recorded on press.
	/// </summary>
	void OnMouseUp() {
		Cursor.visible = true;
		if(ActionUpEvent != null){
			ActionUpEvent();
		}
		// This reads the shared GameManager slot, so it restores this object's press position only
		// if no other Drag has pressed since.
		gameObject.transform.position = GameManager.Instance.is_old_position;
		
		
		
		
		// The release blocks mostly replay the click and move the hand back toward the item. b2,
		// i_item objects, ketcp and b1 also restart their 1.2 pingPong pulse, undoing the scale of
		// 1 set on press.
		if(gameObject.transform.name =="bowl"){
			
			iTween.MoveTo (GameObject.Find("hand"), iTween.Hash ("x",2.01f, "y",-1.05f,"time",1f));
			
		}
		if(gameObject.transform.name =="oil"){
			GameObject.Find ("i_click").GetComponent<AudioSource>().Play ();
			iTween.MoveTo (GameObject.Find("hand"), iTween.Hash ("x", 1.81f, "y",1.93f,"time",1f));
			
		}
		if(gameObject.transform.name =="b2"){
			iTween.ScaleTo(GameObject.Find ("b2"),iTween.Hash ("scale", new Vector3(1.2f,1.2f,1),"time",1f,"looptype",iTween.LoopType.pingPong));
			iTween.MoveTo (GameObject.Find("hand"), iTween.Hash ("x", -8f, "y",1.93f,"time",1f));
		}
		if(gameObject.transform.tag =="i_item"){
			iTween.ScaleTo(gameObject,iTween.Hash ("scale", new Vector3(1.2f,1.2f,1),"time",1f,"looptype",iTween.LoopType.pingPong));
			iTween.MoveTo (GameObject.Find("hand"), iTween.Hash ("x", -8f, "y",1.93f,"time",1f));
			
		}
		if(gameObject.transform.name =="ketcp"){
			iTween.ScaleTo(GameObject.Find ("ketcp"),iTween.Hash ("scale", new Vector3(1.2f,1.2f,1),"time",1f,"looptype",iTween.LoopType.pingPong));
			iTween.MoveTo (GameObject.Find("hand"), iTween.Hash ("x", -2.99f, "y", -0.9f,"time",1f));
			
		}
		if(gameObject.transform.name =="b1"){
			iTween.ScaleTo(GameObject.Find ("b1"),iTween.Hash ("scale", new Vector3(1.2f,1.2f,1),"time",1f,"looptype",iTween.LoopType.pingPong));
			iTween.MoveTo (GameObject.Find("hand"), iTween.Hash ("x", -8f, "y",1.93f,"time",1f));
			
		}
		if(gameObject.transform.name =="flour"){
			
			GameObject.Find ("i_click").GetComponent<AudioSource>().Play ();
			iTween.MoveTo (GameObject.Find("hand"), iTween.Hash ("x", 2.97f, "y",-0.64f,"time",1f));
			
		}
		if(gameObject.transform.name =="sugar"){
			
			GameObject.Find ("i_click").GetComponent<AudioSource>().Play ();
			iTween.MoveTo (GameObject.Find("hand"), iTween.Hash ("x", 3.38f, "y",-0.64f,"time",1f));
			
		}
		if(gameObject.transform.name =="milk"){
			
			GameObject.Find ("i_click").GetComponent<AudioSource>().Play ();
			iTween.MoveTo (GameObject.Find("hand"), iTween.Hash ("x", 3.55f, "y",-0.69f,"time",1f));
			
		}
		if(gameObject.transform.name =="butter"){
			
			GameObject.Find ("i_click").GetComponent<AudioSource>().Play ();
			iTween.MoveTo (GameObject.Find("hand"), iTween.Hash ("x", 3.15f, "y",-1.32f,"time",1f));
			
		}
		
		if(gameObject.transform.name =="egg"){
			
			GameObject.Find ("i_click").GetComponent<AudioSource>().Play ();
			iTween.MoveTo (GameObject.Find("hand"), iTween.Hash ("x", 3.84f, "y",-1.43f,"time",1.5f));
			
		}
		
		
		// b_egg1 keeps the same hand target on release as on press, (-0.15, -0.98).
		if(gameObject.transform.name =="b_egg1"){
			
			GameObject.Find ("i_click").GetComponent<AudioSource>().Play ();
			iTween.MoveTo (GameObject.Find("hand"), iTween.Hash ("x", -0.15f, "y",-0.98f,"time",1.1f));
			
		}
		if(gameObject.transform.name =="mixer"){
			
			GameObject.Find ("i_click").GetComponent<AudioSource>().Play ();
			iTween.MoveTo (GameObject.Find("hand"), iTween.Hash ("x", 3.84f, "y",-1.43f,"time",1.1f));
			
		}
		// fr_egg likewise repeats its press target, (-1.9, -1.05).
		if(gameObject.transform.name =="fr_egg"){
			GameObject.Find ("i_click").GetComponent<AudioSource>().Play ();
			iTween.MoveTo (GameObject.Find("hand"), iTween.Hash ("x", -1.9f, "y",-1.05f,"time",1.1f));
			
		}
		
		if(gameObject.transform.name =="obowl"){
			GameObject.Find ("i_click").GetComponent<AudioSource>().Play ();
			// A released obowl sends the hand to (-1.62, -1.06), the point a bowl press uses.
			iTween.MoveTo (GameObject.Find("hand"), iTween.Hash ("x", -1.62f, "y",-1.06f,"time",1f));
			
		}
		
	}
	/// <summary>
	/// A drop destroys this component while the button is still held, so OnMouseUp never runs for
	/// that drag. Ends it here instead: shows the cursor and raises ActionUpEvent.
	/// </summary>
	void OnDestroy() {
		// Cursor.visible is global, so a visible cursor means no drag is open on any Drag.
		// Destroying this component or its object outside a drag then raises nothing.
		if(Cursor.visible){
			return;
		}
		Cursor.visible = true;
		if(ActionUpEvent != null){
			ActionUpEvent();
		}
	}
	}
