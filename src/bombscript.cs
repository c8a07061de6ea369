using UnityEngine;

public class bombscript : MonoBehaviour {
	float MAXPOS;

	public int direction;
	public string type;
	public GameObject explosion;

	private float BombScale;
	bool held;//the button at the last physics step, so a press is seen once whatever the frame rate

	/// <summary>
	/// Starting from the current button state means a press already held when the bomb appears is
	/// not a tap.
	/// </summary>
	void Awake () {
		held = Input.GetMouseButton (0);
	}

	void Start () {
		// For MAXPOS below, a 1920 high screen and a 280 sprite at scale 1 give 960 + 140 = 1100;
		// Screen.height / 2 is integer division.
		transform.localScale = new Vector2 (ControllerScript.SCALE, ControllerScript.SCALE);
		BombScale = transform.localScale.x;
		//fully past the edge before it counts as gone
		MAXPOS = Screen.height / 2 + GetComponent<SpriteRenderer> ().sprite.rect.height / 2 * BombScale;
	}

	void FixedUpdate () {
		// A tap blows it up; the explosion then takes a life.
		bool pressed = Input.GetMouseButton (0) && !held;
		held = Input.GetMouseButton (0);
		if (pressed && Raycasting ()) {
			Instantiate (explosion, transform.position, Quaternion.identity);
			Leave ();
			return;
		}
		transform.Translate (new Vector3 (0, -direction * ControllerScript.v_rate * BombScale, 0));
		//left the screen untouched
		if ((type == "l1" && transform.position.y <= -MAXPOS) || (type == "l2" && transform.position.y >= MAXPOS))
			Leave ();
	}
	bool Raycasting()
	{
		RaycastHit2D hit = Physics2D.Raycast (Camera.main.ScreenToWorldPoint (Input.mousePosition), Vector2.zero);
		return hit.collider != null && hit.collider.gameObject == gameObject;
	}
	void Leave()
	{
		Destroy (gameObject);
		enabled = false;//no second count in a later physics step of this frame
		ControllerScript.remain--;
	}
}
