using UnityEngine;

public class reverserScript : MonoBehaviour {
	float MAXPOS;

	public int direction;
	public string type;
	public GameObject v_white, v_black;//the parts it swaps; in l5 the ovals of its own half

	private float RevScale;
	bool held;//the button at the last physics step, so a press is seen once whatever the frame rate
	public ControllerScript ConScript;

	void Awake () {
		held = Input.GetMouseButton (0);
	}

	void Start () {
		// ControllerScript.CONTROLLER must be set before any reverser starts.
		ConScript = ControllerScript.CONTROLLER.GetComponent<ControllerScript> ();
		transform.localScale = new Vector2 (ControllerScript.SCALE, ControllerScript.SCALE);
		RevScale = transform.localScale.x;
		MAXPOS = Screen.height / 2 + GetComponent<SpriteRenderer> ().sprite.rect.height / 2 * RevScale;
	}

	void FixedUpdate () {
		// Tapping it or letting it leave swaps the sides alike.
		bool pressed = Input.GetMouseButton (0) && !held;
		held = Input.GetMouseButton (0);
		if (pressed && Raycasting ()) {
			Reverse ();
			return;
		}
		//direction 0 in l5 keeps it still
		transform.Translate (new Vector3 (0, -direction * ControllerScript.v_rate * RevScale, 0));
		// Only l1 past the bottom and l2 past the top leave by position; other types wait for a
		// tap.
		if ((type == "l1" && transform.position.y <= -MAXPOS) || (type == "l2" && transform.position.y >= MAXPOS))
			Reverse ();
	}
	bool Raycasting()
	{
		RaycastHit2D hit = Physics2D.Raycast (Camera.main.ScreenToWorldPoint (Input.mousePosition), Vector2.zero);
		return hit.collider != null && hit.collider.gameObject == gameObject;
	}
	void Reverse()
	{
		// The swap runs first, while this object is still in place; Destroy takes effect later in
		// the frame.
		ConScript.ChangePosition (v_white, v_black);
		Destroy (gameObject);
		enabled = false;//no second swap in a later physics step of this frame
		ControllerScript.remain--;
		//next pair, as after a swipe
		if (ControllerScript.typecopy == "l5")
			ConScript.Invoke ("l5", 0);
	}
}
