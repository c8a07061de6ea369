/*
 * Handles a press on the next button: in GAMEMODE 1 it either loads level nextlevel through
 * objstart or, from ControllerScript.MAXLEVELS on, shows a warning, and in other modes it hides
 * the banner and runs the controller's high-score handling. Either way it then hides the
 * end-of-round buttons, itself included.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

public class nextscript : MonoBehaviour,IPointerDownHandler {

	public GameObject levelload;
	public GameObject rateus;
	public GameObject share;
	public GameObject Lboards;
	public GameObject gov;
	public GameObject home;
	public GameObject curlevel;
	public GameObject controller;
	public GameObject objcanvas;
	public GameObject SelectLevel;
	public GameObject Sound;

	public int nextlevel;

	// Use this for initialization
	void Start () {
		// Found by name once, so the levelloading clone must exist before this Start runs.
		levelload = GameObject.Find ("levelloading(Clone)");
	}

	public void OnPointerDown(PointerEventData eventData)
	{
		if (objstart.allEnabled == true && CheckKeyboard()) {
			AudioSource.PlayClipAtPoint (objstart.ClickSound, Camera.main.transform.position);
			if (objstart.GAMEMODE == 1) {
				if (nextlevel >= ControllerScript.MAXLEVELS) {
					// The warning is expected as the canvas's first child; its text follows
					// objstart.LANGUAGE, Turkish for TR and English otherwise.
					Transform LevelWarning = objcanvas.transform.GetChild(0);
					LevelWarning.gameObject.SetActive (true);
					if (objstart.LANGUAGE == "TR") {
						LevelWarning.GetComponent<WarningScript> ().mytext = "TEBRİKLER!\n YENİ LEVELLER ÇOK YAKINDA!";
					} else {
						LevelWarning.GetComponent<WarningScript> ().mytext = "CONGRATULATIONS!\n NEW LEVELS COMING SOON!";
					}
					LevelWarning.GetComponent<WarningScript> ().WEnabled (72, true);
				} else {
					levelload.GetComponent<objstart> ().Nextlevel (nextlevel);

				}
			} else {
				levelload.GetComponent<BannerScript> ().bannerView.Hide ();
				controller.GetComponent<ControllerScript> ().HighScoreController ();
			}
			gov.SetActive (false);
			home.SetActive (false);
			this.gameObject.SetActive (false);
			curlevel.SetActive (false);
			rateus.SetActive (false);
			share.SetActive (false);
			Lboards.SetActive (false);
			SelectLevel.SetActive (false);
			Sound.SetActive (false);
		}
	}
	bool CheckKeyboard()
	{		
		return objstart.allEnabled;
	}


}
