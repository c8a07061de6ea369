/*
 * Counts down the level time and shows it as "t: NN". At zero it freezes the game through
 * VibrateObj and runs a short sound-and-flash sequence that costs one life.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class timerscript : MonoBehaviour {
	public Text timertext;
	public static float timer;
	public GameObject objcanvas;
	public GameObject ScoreText;
	public GameObject Controller;
	public AudioClip WrongSound;
	public static int working = 1;
	public static bool otherWork;
	void Start () {
		transform.position = new Vector3 (7 * Screen.width / 16f, -Screen.height / 16f, transform.position.z);
		GetComponent<Text> ().fontSize = 120;
		Color c = Color.gray;
		c.a = 1f;
		GetComponent<Text> ().color = c;
		timer = ControllerScript.timeleft;
	}
	void FixedUpdate () {
		if (working == 1) {
			// The count stops at 0 rather than going negative; the static working flag, set to 0
			// by VibrateObj on l5 levels, pauses it.
			if (timer - Time.deltaTime >= 0) {
				timer -= Time.deltaTime;
			} else {
				timer = 0;			
			}
		}
		if (timer <= 0 && !otherWork && working == 1) {
			// otherWork latches so the timeout handling starts only once.
			otherWork = true;
			Controller.GetComponent<VibrateObj> ().FreezeTheGame ();
			SomethingHappened ();
		}

		// The "00" format rounds, so 7.6 seconds shows as 08.
		timertext.text = "t: " + timer.ToString ("00");

	}
	private int Phase;
	/// <summary>
	/// Runs four steps 0.2 s apart via Invoke: sound, enlarged red text, restored gray text, then
	/// one life lost.
	/// </summary>
	void SomethingHappened () {
		if (Phase == 3) {
			Phase = 0;
			CancelInvoke ("SomethingHappened");
			ControllerScript.v_life--;
		} else if (Phase == 2) {
			Phase = 3;
			GetComponent<Text> ().fontSize = 120;
			Color c = Color.gray;
			c.a = 1f;
			GetComponent<Text> ().color = c;
			Invoke ("SomethingHappened", 0.2f);
		} else if (Phase == 1) {
			GetComponent<Text> ().fontSize = 144;
			GetComponent<Text> ().color = new Color32 (175, 54, 54, 255);
			Invoke ("SomethingHappened", 0.2f);
			Phase = 2;
		} else if (Phase == 0) {
			AudioSource.PlayClipAtPoint (WrongSound, Camera.main.transform.position);
			Invoke ("SomethingHappened", 0.2f);
			Phase = 1;
		}
	}
}
