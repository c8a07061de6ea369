/*
 * Shows a sized warning bubble with a pointer triangle. After two seconds it either restarts the
 * current level from the controller's saved settings or returns to scene 0.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class WarningScript : MonoBehaviour {
	public GameObject warningtext;
	public GameObject warner;
	public GameObject controller;
	public GameObject Triangle;
	public string mytext;
	public int widthofrect;
	public int heightofrect;
	void Start(){
		// Sizes the panel to the screen in a 1920-high reference space, so a 720x1280 screen gives
		// 1080x1920.
		GetComponent<RectTransform> ().sizeDelta = new Vector2(Mathf.Ceil(Screen.width/(Screen.height/1920f)), Mathf.Ceil(Screen.height/(Screen.height/1920f)));
	}
	public void WEnabled (int FSize, bool IsCalledDif = false)
	{
		warner=transform.GetChild(0).gameObject;
		// The box is sized for the font size shown, 52 when called from elsewhere.
		warningtext.GetComponent<Text> ().fontSize = IsCalledDif ? 52 : FSize;
		warningtext.GetComponent<Text> ().text = mytext;
		// Text at least 640 wide is capped at 640 and takes the height it needs at that width;
		// narrower text keeps its own width with a height of at least 160.
		if (warningtext.GetComponent<Text> ().preferredWidth >= 640) {
			widthofrect = 640;
			warningtext.GetComponent<RectTransform> ().sizeDelta = new Vector2 (widthofrect, 1f);
			heightofrect = (int)warningtext.GetComponent<Text> ().preferredHeight;
		}
		else{ 
			widthofrect=(int)warningtext.GetComponent<Text>().preferredWidth;
			warningtext.GetComponent<RectTransform> ().sizeDelta = new Vector2 (widthofrect, 1f);
			int prefHeight=(int) warningtext.GetComponent<Text>().preferredHeight;
			heightofrect = (prefHeight > 160 ? prefHeight : 160);
		}
		warningtext.GetComponent<RectTransform> ().sizeDelta = new Vector2 (widthofrect, heightofrect);
		// Places the triangle at the box's left edge, below the box's bottom by a tenth of its
		// height plus half the triangle's height.
		Triangle.transform.localPosition = new Vector3 (warningtext.transform.position.x - widthofrect * 0.5f + Triangle.GetComponent<Image> ().sprite.rect.width / 2f,
			warningtext.transform.position.y - heightofrect * 0.6f - Triangle.GetComponent<Image> ().sprite.rect.height / 2f, 0f);
		if (!IsCalledDif) {
			Invoke ("StartLevel", 2f);
		} else {
			Invoke ("LoadMenu", 2f);
		}
		// The background is 20% larger than the text box in both dimensions.
		warner.GetComponent<RectTransform> ().sizeDelta = new Vector2 (widthofrect*1.2f, heightofrect*1.2f);
	}

	void StartLevel ()
	{
		gameObject.SetActive (false);
		// Rebuilds the level from the controller's static copies, passing "w" as the last
		// argument.
		controller.GetComponent<ControllerScript> ().GenerateLevel (ControllerScript.typecopy, ControllerScript.LEVEL, ControllerScript.countercopy, new float[]{ ControllerScript.v_ratecopy, ControllerScript.v_fcopy, ControllerScript.v_rcopy }, ControllerScript.timecopy, ControllerScript.allowedcode, ControllerScript.sidecopy, ControllerScript.chancearraycopy, "w");
	}

	void LoadMenu(){
		SceneManager.LoadScene (0);
	}

}
