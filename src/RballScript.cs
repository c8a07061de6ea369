/*
 * Drives one ball that scrolls vertically each physics step and is removed either when tapped or
 * when it passes the screen edge its type names. Every removal calls the controller's UpDown and
 * decrements the shared ControllerScript.remain counter, while scale and exit distance are fixed
 * once in Start.
 */
using UnityEngine;

public class RballScript : MonoBehaviour {
	float MAXPOS;

	public Sprite Rball1;

	public int direction;
	public string type;

	private float RBallScale;
	public GameObject Controller;

	Vector2 pos_rc;
	RaycastHit2D hit_rc;
	bool rc_rvalue;
	// The button at the last physics step, so that a press is seen once whatever the frame rate.
	bool held;

	public ControllerScript ConScript;
	void Awake () {
		held = Input.GetMouseButton (0);
	}
	// Use this for initialization
	void Start () {
		Controller = ControllerScript.CONTROLLER;
		transform.localScale = new Vector2 (Screen.height/1920f, Screen.height/1920f);
		RBallScale = transform.localScale.x;
		// Random.Range with int bounds returns 1 or 2, so the sprite is swapped half the time.
		if (Random.Range (1, 3) == 1) {
			GetComponent<SpriteRenderer> ().sprite = Rball1;
		}
		ConScript = Controller.GetComponent<ControllerScript> ();
		// Computed after the sprite choice, so the exit distance uses the height of the sprite
		// actually shown.
		MAXPOS = Screen.height / 2 + GetComponent<SpriteRenderer>().sprite.rect.height / 2 * RBallScale;
	}

	void FixedUpdate () {
		bool pressed = Input.GetMouseButton (0) && !held;
		held = Input.GetMouseButton (0);
		if (Raycasting () && pressed) {
			Destroy (gameObject);
			Destroyed ();
			ConScript.UpDown ();
		}
		TypeToMove (type);
		// Example: direction 1, v_rate 4 and scale 0.5 move the ball down 2 units per step.
		transform.Translate (new Vector3(0,  direction * (-1f*ControllerScript.v_rate)*RBallScale, 0));
	}
	public bool Raycasting()
	{
		rc_rvalue = false;
		pos_rc = Camera.main.ScreenToWorldPoint (Input.mousePosition);
		hit_rc = Physics2D.Raycast (pos_rc, Vector2.zero);
		if (hit_rc.collider != null) {
			if (hit_rc.collider.gameObject == gameObject) {
				rc_rvalue = true; 
			} 
			else 
			{
				rc_rvalue = false;
			}
		}
		return rc_rvalue;
	}
	private void TypeToMove(string CurType)
	{
		if (CurType == "l2") {
			if (transform.position.y >= MAXPOS) {
				ConScript.UpDown ();
				Destroy (gameObject);
				Destroyed ();
			}
		} else if (CurType == "l1") {
			if (transform.position.y <= -1 * MAXPOS) {
				ConScript.UpDown ();
				Destroy (gameObject);
				Destroyed ();
			}
		}
	}
	private void Destroyed()
	{
		ControllerScript.remain--;
	}
}
