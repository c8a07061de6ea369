/*
 * Lays out a two-half tutorial screen scaled to a 1920-high reference, and closes it through the
 * controller when its button is pressed.
 */
using UnityEngine;

using UnityEngine.UI;
using UnityEngine.Events;

public class tutorialScript : MonoBehaviour {
	public AudioClip ClickSound;
	public GameObject controller;
	void Awake() {
		float rs = (Screen.height / 1920f);
		transform.localScale = new Vector3 ((Screen.height / 1920f), (Screen.height / 1920f), 1f);
		for (int i = 0; i < 2; i++) {
			Vector3 pos = transform.GetChild (i).GetComponent<RectTransform> ().position;
			// Each half is half the screen wide before scaling; at 720x1280, rs is 0.667, so
			// 540x1920 becomes 360x1280.
			transform.GetChild (i).GetComponent<RectTransform> ().sizeDelta=new Vector2((Screen.width/(2f*rs)), (Screen.height/(rs)));
			// blackArea goes to the left quarter mark and the other child to the right one.
			pos.x = (transform.GetChild (i).gameObject.name == "blackArea" ? -Screen.width / 4f : Screen.width / 4f);
			transform.GetChild (i).GetComponent<RectTransform> ().position = pos;
		}
		transform.GetChild (2).GetComponent<Button> ().onClick.AddListener (OkButtonListener);
		transform.GetChild (2).GetChild (0).GetComponent<Text> ().text = (objstart.LANGUAGE == "TR" ? "BAŞLA!" : "READY!"); 
	}
	void OkButtonListener() {
		AudioSource.PlayClipAtPoint (ClickSound, Vector3.zero);
		controller.GetComponent<ControllerScript> ().DestroyTutorial (gameObject);
	}
}
