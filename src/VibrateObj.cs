/*
 * Shakes one sprite sideways to signal a lost level. VibrateStarter measures the sprite and
 * freezes moving objects and the controller's scheduled calls. It can first slide the sprite until
 * it fits the camera view. AdjustCamera and Vibrate then reschedule themselves each fixed timestep
 * via Invoke. Working blocks a second start until the shake ends, when the sprite returns to its
 * starting x and LevelLost("fail") is called.
 */
using UnityEngine;

public class VibrateObj : MonoBehaviour {

	public float sprwidth;
	public float Vibration;
	public float defpos;
	public float endpos;
	public float startpos;
	public float movepos;
	public float vertpos;
	public float sprhght;
	public GameObject vib;
	public GameObject vib0;
	public bool movetoright = true;
	public GameObject[] cm;
	public GameObject[] ot;
	public GameObject[] ci;
	public GameObject controller;
	bool Working = false;
	public ControllerScript ConScript;
	// Use this for initialization
	void Start ()
	{
		controller = ControllerScript.CONTROLLER;
		ConScript = controller.GetComponent<ControllerScript> ();
	}

	public void VibrateStarter (GameObject vib0, bool IsAdjustNeeded)
	{
		// Working stays true until Vibrate finishes, so calls during a shake are ignored.
		if (!Working) {
			Working = true;
			controller = ControllerScript.CONTROLLER;
			ConScript = controller.GetComponent<ControllerScript> ();
			vib = vib0;
			sprwidth = vib0.GetComponent<SpriteRenderer> ().sprite.rect.width * ControllerScript.SCALE;
			Vibration = 0;
			defpos = vib0.transform.position.x;
			// The swing spans a twelfth of the scaled sprite width on each side; for a 120-unit
			// sprite at scale 1, startpos and endpos are defpos -10 and +10, and movepos is 20/8 =
			// 2.5.
			endpos = vib0.transform.position.x + sprwidth / 12f;
			startpos = vib0.transform.position.x - sprwidth / 12f;
			// Vertical step used by AdjustCamera, 10 units per call on a 1920-pixel-high screen.
			vertpos = Screen.height / 192f;
			movepos = Mathf.Abs (endpos - startpos) / 8f;
			sprhght = vib0.GetComponent<SpriteRenderer> ().sprite.rect.height * ControllerScript.SCALE;
			vib.transform.position = new Vector3 (vib.transform.position.x, vib.transform.position.y, 0f);
			FreezeTheGame ();
			if (IsAdjustNeeded) {
				AdjustCamera ();
			} else {
				Vibrate ();
			}
		}
	}

	public void FreezeTheGame ()
	{

		cm = GameObject.FindGameObjectsWithTag ("catchme");
		ot = GameObject.FindGameObjectsWithTag ("others");
		ci = GameObject.FindGameObjectsWithTag ("circles");
		for (int i = 0; i < ci.Length; i++) {
			Destroy (ci [i].GetComponent<mover> ());			
		}
		for (int i = 0; i < cm.Length; i++) {
			Destroy (cm [i].GetComponent<mover> ());			
		}
		for (int i = 0; i < ot.Length; i++) {
			if (ot [i].name == "open(Clone)") {
				Destroy (ot [i].GetComponent<mover> ());
			} else if (ot [i].name == "ob_reverse(Clone)") {
				Destroy (ot [i].GetComponent<reverserScript> ());
			} else if (ot [i].name == "bomb(Clone)") {
				Destroy (ot [i].GetComponent<bombscript> ());
			} else if (ot [i].name == "Rball(Clone)") {
				Destroy (ot [i].GetComponent<RballScript> ());
			}
		}

		ConScript.CancelInvoke ("l0");
		ConScript.CancelInvoke ("l1");
		ConScript.CancelInvoke ("l2");
		ConScript.CancelInvoke ("l3");
		ConScript.CancelInvoke ("l4");
		ConScript.CancelInvoke ("l5");
		ConScript.CancelInvoke ("L6");
		ConScript.CancelInvoke ("L7");
		ConScript.CancelInvoke ("HighScoreController");
		// On l5 levels this also halts the countdown, because timerscript only counts while
		// working is 1.
		if (ControllerScript.typecopy == "l5"){
			timerscript.working = 0;
		}
	}

	public void AdjustCamera ()
	{
		// The next call is scheduled before the check, so the CancelInvoke below is what ends the
		// loop once the sprite is in view.
		Invoke ("AdjustCamera", Time.fixedDeltaTime);
		if (!IsObjinCameraPos ()) {
			if (vib.transform.position.y < Camera.main.transform.position.y) {

				vib.transform.Translate (0, vertpos, 0);

			} else {
				
				vib.transform.Translate (0, -vertpos, 0);

			}
		} else {
			CancelInvoke ("AdjustCamera");
			Vibrate ();
		}
	
	
	}

	public bool IsObjinCameraPos ()
	{
		// Compares against Screen.height, so both sprite edges must lie within half a screen
		// height of the camera's y.
		if (vib.transform.position.y - sprhght / 2f >= Camera.main.transform.position.y - Screen.height / 2) {
			if (vib.transform.position.y + sprhght / 2f <= Camera.main.transform.position.y + Screen.height / 2) {
				return true;

			}
		}
		return false;
	}

	public void Vibrate ()
	{
		if (movetoright) {	
			if (vib.transform.position.x < endpos) {

				vib.transform.Translate (0.8f * movepos, 0, 0);

			} else {
				movetoright = false;
				Vibration++;
			}
		} else {
			if (vib.transform.position.x > startpos) {
				vib.transform.Translate (-0.8f * movepos, 0, 0);
				
			} else {
				movetoright = true;
				Vibration++;
			}
		}
		// Vibration counts direction changes: right to endpos, left to startpos, right, then left
		// again gives 4, which ends the shake.
		if (Vibration > 3) {
				
			Working = false;
			CancelInvoke ("Vibrate");
			vib.transform.position = new Vector3 (defpos, vib.transform.position.y, vib.transform.position.z);
			ConScript.LevelLost ("fail");
		} else {
			Invoke ("Vibrate", Time.fixedDeltaTime);
				
		}

	}
}
