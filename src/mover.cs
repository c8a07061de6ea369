/*
 * Controls one drifting game piece: each physics step it moves vertically at the shared rate,
 * detects press and release edges, applies the exit and miss rules for its type, and reacts to
 * taps by name and type. A tap stores target positions around the pointer, and once a drag crosses
 * one the piece stops drifting and runs a self-repeating slide right, left or up. Correct outcomes
 * destroy the piece, may score and decrement ControllerScript.remain; wrong ones go through
 * RemoveThis, which starts the miss feedback and removes this component.
 */
using UnityEngine;

public class mover : MonoBehaviour {
	/// <summary>
	/// Drag distance, before scaling by LOCSCALE, the pointer must move past the tap point to
	/// commit a slide.
	/// </summary>
	private const int SLIDEDISTANCE = 100;

	public int direction;
	public GameObject[] v_l;
	public GameObject lastone;
	public GameObject controller;
	public GameObject circle;
	bool clicked;
	// The button at the last physics step, so that a press or release is seen once whatever the
	// frame rate.
	bool held;
	public float sc1, sc10th;

	public string type;
	public int v_rightpos;
	public Sprite open1;
	public Sprite catchme1;
	public float LOCSCALE;

	public float MOVPOSLEFT;
	public float sprwidth;

	public AudioSource sound;
	public AudioClip slidingsound;
	public AudioClip wrongsound;
	public AudioClip clicksound;

	/// <summary>
	/// ChangeDirection swaps index 0 for v_l[2], 1 for v_l[3], 2 for v_l[0] and 3 for v_l[1], so
	/// v_l must hold the counterpart prefabs in that order.
	/// </summary>
	public string[] v_m = {"beyazsag(Clone)","siyahsag(Clone)","beyazsol(Clone)","siyahsol(Clone)"};
	bool Slided = false;
	/// <summary>
	/// Cleared when a slide begins, which stops the vertical drift and the tap and drag logic
	/// guarded by it.
	/// </summary>
	bool move = true;
	/// <summary>
	/// Guards RemoveThis and RemoveUs so the miss sound and vibration start only once.
	/// </summary>
	bool RemoveCalled;
	/// <summary>
	/// MAXPOSSCREEN is half the screen height plus half the scaled sprite height; MAXPOSITION is
	/// the midline threshold for number pieces.
	/// </summary>
	float MAXPOSITION, MAXPOSSCREEN;
	public ControllerScript ConScript;
	private float LZERODESTROYPOS;

	private float TargetPosRight, TargetPosLeft, TargetPosUp;


	private void Awake() {
		sound = GetComponent<AudioSource> ();
		held = Input.GetMouseButton (0);
		MOVPOSLEFT = ControllerScript.LOCAL_WIDTH / 4f;
		sc1 = ControllerScript.SCALE;
		// One twentieth of the start scale is taken off per moveup step; with SCALE 1 the piece is
		// at 0.75 after five steps.
		sc10th = sc1 / 10f;
		transform.localScale = new Vector2 (ControllerScript.SCALE, ControllerScript.SCALE);
		LOCSCALE = transform.localScale.x;
		sprwidth = GetComponent<SpriteRenderer> ().sprite.rect.width * LOCSCALE;
		controller = ControllerScript.CONTROLLER;
		if(gameObject.name=="open(Clone)" && Random.Range(1,3)==1)
		{
			GetComponent<SpriteRenderer> ().sprite = open1;
		}
		if(gameObject.name=="catchme(Clone)" && Random.Range(1,3)==1)
		{
			GetComponent<SpriteRenderer> ().sprite = catchme1;
		}

		if(gameObject.tag == "circles")
		{
			// Example: a collider 100 high at scale 0.5 gives 25 + 4 = 29.
			LZERODESTROYPOS = GetComponent<BoxCollider2D> ().size.y/2 * LOCSCALE + 8*LOCSCALE;
			if(ControllerScript.typecopy == "l0")
			{
				// Unity reports trigger contacts only when a Rigidbody2D is involved; a kinematic
				// one enables OnTriggerStay2D without gravity.
				Rigidbody2D body = gameObject.AddComponent<Rigidbody2D> ();
				body.isKinematic = true;
			}
		}
		MAXPOSSCREEN  = Screen.height / 2 + GetComponent<SpriteRenderer> ().sprite.rect.height  * LOCSCALE / 2;
		MAXPOSITION = 0;
		ConScript = controller.GetComponent<ControllerScript> ();
	}
	private void FixedUpdate() {
		if (move) {
			if(gameObject.name =="catchme(Clone)")
			{
				transform.Translate (new Vector3 (0, -direction * LOCSCALE * 1.5f * ControllerScript.v_rate, 0));
			}
			else 
			{
				transform.Translate (new Vector3 (0, -direction * LOCSCALE * ControllerScript.v_rate, 0));
			}
		}
		bool pressed = Input.GetMouseButton (0) && !held, released = held && !Input.GetMouseButton (0);
		held = Input.GetMouseButton (0);
		if (released) {
			clicked = false;
		}
		// Destroy calls made here take effect only after the current update, so the rest of this
		// method still runs.
		typetomove (type);

		if (pressed && Raycasting()) {
			// Number-piece types: number1 counts when tapped at or above MAXPOSITION and other
			// pieces at or below its negative; any other tap is a miss.
			if (type == "l3" || type == "l4" || type== "L6" || type == "L7") {
				if (gameObject.name == "number1(Clone)"){
					if(transform.position.y >= MAXPOSITION)
					{
						AudioSource.PlayClipAtPoint (clicksound, Camera.main.transform.position, 1);
						Destroy (gameObject);
						Destroyed ();
					}
					else
					{
						RemoveThis ();
					}
				} else if (transform.position.y <= -1*MAXPOSITION)
				{
					AudioSource.PlayClipAtPoint (clicksound, Camera.main.transform.position, 1);
					Destroy (gameObject);
					Destroyed ();
				} 
				else 
				{
					RemoveThis ();
				}
			} 
			else if (move) {
				if (type != "l5") {
					if (gameObject.name == "beyazsag(Clone)" || gameObject.name == "beyazsol(Clone)" || gameObject.name == "siyahsag(Clone)" || gameObject.name == "siyahsol(Clone)") {
						// Tapping a piece that should be left alone is a miss; in l5 this check is
						// skipped.
						if (!CheckShouldBeTouched ()) {
							RemoveThis ();	
						}
					} 
				}
				if(gameObject.name == "open(Clone)")
				{
					Destroy (gameObject);
					// The tapped open piece is replaced at the same spot by a random object from
					// the controller, which lastonecontrol then configures.
					lastone = Instantiate (ConScript.RandomObject (), new Vector3 (transform.position.x, transform.position.y, transform.position.z), Quaternion.identity);
					if(objstart.GAMEMODE == 0)
					{
						++ControllerScript.v_score;
					}
					lastonecontrol (lastone);
				} else if(gameObject.name == "catchme(Clone)")
				{
					AudioSource.PlayClipAtPoint (clicksound, Camera.main.transform.position, 1);
					Destroy (gameObject);
					Destroyed ();
					if(objstart.GAMEMODE == 0)
					{
						++ControllerScript.v_score;
					}
				}
				else if (clicked == false) {
					clicked = true;
					// Horizontal targets are clamped to 45 percent of the width. Example: LOCSCALE
					// 0.5, LOCAL_WIDTH 1000, tap at x 420 gives right 470 clamped to 450 and left
					// 370.
					float right = Camera.main.ScreenToWorldPoint (Input.mousePosition).x + SLIDEDISTANCE*LOCSCALE;
					float left = Camera.main.ScreenToWorldPoint (Input.mousePosition).x - SLIDEDISTANCE*LOCSCALE;
					float up = Camera.main.ScreenToWorldPoint (Input.mousePosition).y + SLIDEDISTANCE*LOCSCALE;
					float cap = ControllerScript.LOCAL_WIDTH * 0.45f;
					TargetPosRight = (right < cap) ? right : cap;
					TargetPosLeft = (left > -1 *  cap) ? left : -1*cap; 
					TargetPosUp = up;
				} 
			}
		}
		// While clicked, the pointer x is compared to the targets each step; right is tested
		// first, and move is cleared before the check so drift stops even on a wrong slide.
		if (clicked == true && move )
		{
			if (Camera.main.ScreenToWorldPoint (Input.mousePosition).x >= TargetPosRight) {
				move = false;
				if (!RightCheck ()) {
					RemoveThis ();
				} else {
					moveright ();
					sound.PlayOneShot (slidingsound);
				}
			} else if (Camera.main.ScreenToWorldPoint (Input.mousePosition).x <= TargetPosLeft) {
					move = false;
					if (!LeftCheck ()) {
						RemoveThis ();
					}	else {
						moveleft ();
						sound.PlayOneShot (slidingsound);
					}
			} else if (ControllerScript.type == "l5") {
					if (Camera.main.ScreenToWorldPoint (Input.mousePosition).y >= TargetPosUp) {
						sound.PlayOneShot (slidingsound);
						move = false;
						moveup ();
					}
			}
		}

	}
	public bool Raycasting()
	{
		// Physics2D.Raycast with a zero direction returns the collider under the point; the result
		// is true only when it belongs to this object.
		bool rvalue = false;
		Vector2 pos = Camera.main.ScreenToWorldPoint (Input.mousePosition);
		RaycastHit2D hit = Physics2D.Raycast (pos, Vector2.zero);
		if (hit.collider != null) {
			if (hit.collider.gameObject == gameObject) {
				rvalue = true; 
			} 
			else 
			{
				rvalue = false;
			}
		}
		return rvalue;
	}
	public void moveup()
	{
		sc1 -= sc10th/2f;
		// Rescheduled each fixed step; the piece climbs 45 scaled units per step while shrinking
		// until the next step would pass the circle's y, then snaps to it.
		Invoke ("moveup", Time.fixedDeltaTime);
		if (transform.position.y + 45*LOCSCALE <= circle.transform.position.y) {
			transform.Translate (new Vector3 (0, 45*LOCSCALE, 0));
			transform.localScale = new Vector3 (sc1, sc1, sc1);
		} else {
			transform.position = new Vector3 (transform.position.x, circle.transform.position.y, transform.position.z);
			// Pieces that should have slid sideways fail when moved up; the others succeed without
			// scoring here.
			if ((v_rightpos == 0 && ( gameObject.name == "siyahsag(Clone)" || gameObject.name == "beyazsol(Clone)")) || (v_rightpos == 1 && ( gameObject.name == "beyazsag(Clone)" || gameObject.name == "siyahsol(Clone)"))) { 
				RemoveThis (); 
			} else {
				Destroy (gameObject);
				Destroyed ();
				if (ControllerScript.typecopy == "l5") {
					ConScript.Invoke ("l5", 0);
				}
			}

		}
	}
	void moveright(){
		if (!Slided) {
			Slided = true;
			// Removing the collider on the first step keeps raycasts and triggers from reaching a
			// piece that is already sliding.
			Destroy (GetComponent<BoxCollider2D> ());
		}
		Invoke ("moveright", Time.fixedDeltaTime);
		if (transform.position.x <= MOVPOSLEFT) {
			// Moves a tenth of MOVPOSLEFT per step, and scale falls linearly to zero at |x| =
			// MOVPOSLEFT. Example: MOVPOSLEFT 250, LOCSCALE 1, x 125 gives scale 0.5.
			transform.Translate (new Vector3 (MOVPOSLEFT/10, 0, 0));
			transform.localScale = new Vector3 (Mathf.Max ((MOVPOSLEFT-Mathf.Abs(transform.position.x))*LOCSCALE, 0) / MOVPOSLEFT, Mathf.Max ((MOVPOSLEFT-Mathf.Abs(transform.position.x))*LOCSCALE, 0) / MOVPOSLEFT, 0);
		}
		else
		{
			// Same pairs as RightCheck: success scores in GAMEMODE 0 and counts down remain;
			// otherwise the piece is a miss.
			if ((v_rightpos == 0 && ( gameObject.name == "siyahsag(Clone)")) || (v_rightpos == 1 && ( gameObject.name == "beyazsag(Clone)")))
			{
				if(objstart.GAMEMODE == 0)
				{
					++ControllerScript.v_score;
				}
				Destroy (gameObject);
				Destroyed ();
			}
			else
			{
				RemoveThis ();
			}
			if(ControllerScript.type == "l5")
			{
				ConScript.Invoke ("l5", 0);
			}
		}
	}
	void moveleft(){
		if (!Slided) {
			Slided = true;
			Destroy (GetComponent<BoxCollider2D> ());
		}
		Invoke ("moveleft", Time.fixedDeltaTime);
		if (transform.position.x >= -1*MOVPOSLEFT) {
			transform.Translate (new Vector3 (-1 * (MOVPOSLEFT/10), 0, 0));
			transform.localScale = new Vector3 (Mathf.Max ((MOVPOSLEFT-Mathf.Abs(transform.position.x))*LOCSCALE, 0) / MOVPOSLEFT, Mathf.Max ((MOVPOSLEFT-Mathf.Abs(transform.position.x))*LOCSCALE, 0) / MOVPOSLEFT, 0);
		}
		else
		{
			if ((v_rightpos == 0 && gameObject.name == "beyazsol(Clone)") || (v_rightpos == 1 && gameObject.name == "siyahsol(Clone)"))
			{
				if(objstart.GAMEMODE == 0)
				{
					++ControllerScript.v_score;
				}
				Destroy (gameObject);
				Destroyed ();
			}
			else 
			{
				RemoveThis ();
			}
			if(ControllerScript.type == "l5")
			{
				ConScript.Invoke ("l5", 0);
			}
		}
	}

	void OnTriggerStay2D(Collider2D col)
	{
		// Both points share this x, so only the vertical gap is compared with the sprite width.
		if (Vector2.Distance (new Vector2 (transform.position.x, transform.position.y), new Vector2 (transform.position.x, col.transform.position.y)) < sprwidth) 
		{
			// In l0, two circles with direction 1 that overlap this closely both get a VibrateObj
			// and are removed together.
			if (gameObject.tag == "circles" && col.gameObject.tag == "circles" && ControllerScript.typecopy == "l0" && direction == 1) {
				col.gameObject.AddComponent<VibrateObj> ();
				gameObject.AddComponent<VibrateObj> ();
				RemoveUs (col.gameObject); 
			}
		}
	}

	private void typetomove(string CurType)
	{
		// In l0 no untouched piece scores: at the exit edge a piece that needed a touch is a miss
		// and any other is dropped silently.
		if (ControllerScript.typecopy == "l0") 
		{
			if (CurType == "l2") {
				if (transform.position.y >= MAXPOSSCREEN) {
					if (CheckShouldBeTouched ()) {
						RemoveThis ();
					}
					else{
						Destroy (gameObject);
						Destroyed ();
					}
				}
			}
			else if (CurType == "l1") {
				if (transform.position.y <= -1*MAXPOSSCREEN) {
					if (CheckShouldBeTouched ()) {
						RemoveThis ();
					}
					else {
						Destroy (gameObject);
						Destroyed ();
					}
				}
			}

			// Circles that need no touch are dropped early: l1 once below LZERODESTROYPOS, l2 once
			// above its negative.
			if (gameObject.tag == "circles") 
			{
				if (CurType == "l1") 
				{
					if ( (transform.position.y < LZERODESTROYPOS) && !CheckShouldBeTouched ()) 
					{
						Destroy (gameObject);
						Destroyed ();
					}
				} else if (CurType == "l2") 
				{
					if ( (transform.position.y > -1*LZERODESTROYPOS) && !CheckShouldBeTouched ()) 
					{
						Destroy (gameObject);
						Destroyed ();
					}
				}
			}
		}
		else {
			// Outside l0 the same exit edges apply, but a circle that needed no touch scores in
			// GAMEMODE 0 when it leaves.
			if (CurType == "l2") {
				if (transform.position.y >= MAXPOSSCREEN) {
					if (CheckShouldBeTouched ()) {
						RemoveThis ();
					}
					else{
						if(objstart.GAMEMODE == 0 && gameObject.tag =="circles")
						{
							++ControllerScript.v_score;
						}
						Destroy (gameObject);
						Destroyed ();
					}
				}
			}
			else if (CurType == "l1") {
				if (transform.position.y <= -1*MAXPOSSCREEN) {
					if (CheckShouldBeTouched ()) {
						RemoveThis ();
					}
					else {
						if(objstart.GAMEMODE == 0 && gameObject.tag =="circles")
						{
							++ControllerScript.v_score;
						}
						Destroy (gameObject);
						Destroyed ();
					}
				}
			}
		else if (CurType == "l3") {
				// l3 matches L6 and l4 matches L7: the number piece is a miss once past
				// MAXPOSITION, other pieces once they reach the screen edge.
				if (gameObject.name == "number1(Clone)") {
					if (transform.position.y < MAXPOSITION) {
						RemoveThis ();
					} 
				} else if (transform.position.y <= -1 * MAXPOSSCREEN) {
					RemoveThis ();
				}
			} else if (CurType == "l4") {
				if (gameObject.name == "number2(Clone)") {
					if (transform.position.y > -1 * MAXPOSITION) {
						RemoveThis ();
					} 
				} else if (transform.position.y >= MAXPOSSCREEN) {
					RemoveThis ();
				}
			} else if (CurType == "L6") {
				if (gameObject.name == "number1(Clone)") {
					if (transform.position.y < MAXPOSITION) {
						RemoveThis ();
					} 
				} else if (transform.position.y <= -1 * MAXPOSSCREEN) {
					RemoveThis ();
				}
			} else if (CurType == "L7") {
				if (gameObject.name == "number2(Clone)") {
					if (transform.position.y > -1 * MAXPOSITION) {
						RemoveThis ();
					} 
				} else if (transform.position.y >= MAXPOSSCREEN) {
					RemoveThis ();
				}
			}
		}
	}
	/// <summary>
	/// Passes direction and type to the piece spawned from an open tap; circles also take
	/// ControllerScript.v_newpos and reversers the controller's colours, while unlisted kinds get
	/// nothing.
	/// </summary>
	private void lastonecontrol(GameObject spawned)
	{
		if (spawned.tag == "circles") {
			spawned.GetComponent<mover> ().direction = direction;
			spawned.GetComponent<mover> ().type = type;
			spawned.GetComponent<mover> ().v_rightpos = ControllerScript.v_newpos;
		}
		else if(spawned.name == "bomb(Clone)")
		{
			spawned.GetComponent<bombscript> ().direction = direction;
			spawned.GetComponent<bombscript> ().type = type;
		}
		else if(spawned.name == "ob_reverse(Clone)")
		{
			spawned.GetComponent<reverserScript> ().direction = direction;
			spawned.GetComponent<reverserScript> ().type = type;
			spawned.GetComponent<reverserScript> ().v_white = controller.GetComponent<ControllerScript> ().v_white;
			spawned.GetComponent<reverserScript> ().v_black = controller.GetComponent<ControllerScript> ().v_black;
		}
		else if(spawned.name == "catchme(Clone)")
		{
			spawned.GetComponent<mover> ().direction = direction;
			spawned.GetComponent<mover> ().type = type;
		}
	}
	/// <summary>
	/// Swaps a drifting piece for its v_l counterpart at the same position and rotation, copying
	/// direction and type and flipping v_rightpos between 0 and 1.
	/// </summary>
	public void ChangeDirection()
	{
		if (move) {
			if (gameObject.name == v_m [0]) {
				Destroy (gameObject);
				lastone = Instantiate (v_l [2], new Vector3 (transform.position.x, transform.position.y, transform.position.z), transform.rotation);
			} else if (gameObject.name == v_m [1]) {
				Destroy (gameObject);
				lastone = Instantiate (v_l [3], new Vector3 (transform.position.x, transform.position.y, transform.position.z), transform.rotation);
			} else if (gameObject.name == v_m [2]) {
				Destroy (gameObject);
				lastone = Instantiate (v_l [0], new Vector3 (transform.position.x, transform.position.y, transform.position.z), transform.rotation);
			} else if (gameObject.name == v_m [3]) {
				Destroy (gameObject);
				lastone = Instantiate (v_l [1], new Vector3 (transform.position.x, transform.position.y, transform.position.z), transform.rotation);

			}
			lastone.GetComponent<mover> ().direction = direction;
			lastone.GetComponent<mover> ().type = type;

			if (v_rightpos == 1) {
				lastone.GetComponent<mover> ().v_rightpos = 0;
			} else {
				lastone.GetComponent<mover> ().v_rightpos = 1;
			}
		}
	}
	void Destroyed()
	{
		// ScoreScript shows this shared count in GAMEMODE 1.
		ControllerScript.remain--;
		// The object goes at the end of the frame; no later physics step may count it again.
		enabled = false;
	}

	/// <summary>
	/// For circles this is true exactly when RightCheck or LeftCheck is true, meaning the piece has
	/// a correct slide; catchme-tagged and open pieces always need a touch.
	/// </summary>
	bool CheckShouldBeTouched()
	{
		if (gameObject.tag == "circles") {
			if ((v_rightpos == 0 && (gameObject.name == "siyahsag(Clone)" || gameObject.name == "beyazsol(Clone)")) || (v_rightpos == 1 && (gameObject.name == "beyazsag(Clone)" || gameObject.name == "siyahsol(Clone)"))) {
				return true;
			}
			return false;
		} else if (gameObject.tag == "catchme") {
			return true;
		} else if (gameObject.name == "open(Clone)") {
			return true;
		}
		return false;
	}
	/// <summary>
	/// Destroying this component stops drift and all further checks; remain is not decremented, and
	/// the GameObject is passed to the controller's VibrateStarter.
	/// </summary>
	public void RemoveThis()
	{
		if (!RemoveCalled) {
			RemoveCalled = true;
			sound.PlayOneShot (wrongsound);
			controller.GetComponent<VibrateObj> ().VibrateStarter (gameObject, true);
			Destroy (GetComponent<mover> ());
		}
	}
	/// <summary>
	/// Like RemoveThis, but each of the two colliding circles starts its own VibrateObj with false.
	/// </summary>
	public void RemoveUs(GameObject otherone)
	{
		if (!RemoveCalled) {
			RemoveCalled = true;
			sound.PlayOneShot (wrongsound);
			otherone.GetComponent<VibrateObj>().VibrateStarter(otherone, false);
			GetComponent<VibrateObj>().VibrateStarter(gameObject, false);
			Destroy (GetComponent<mover> ());
		}
	}
	public bool LeftCheck()
	{
		if ((v_rightpos == 0 && gameObject.name == "beyazsol(Clone)") || (v_rightpos == 1 && gameObject.name == "siyahsol(Clone)")) {
			return true;
		}
		return false;
	}
	public bool RightCheck()
	{
		if ((v_rightpos == 0 && (gameObject.name == "siyahsag(Clone)")) || (v_rightpos == 1 && (gameObject.name == "beyazsag(Clone)")))
		{
			return true;
		}
		return false;
	}
}
