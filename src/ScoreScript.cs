/*
 * Shows one large half-transparent grey number, refreshed each physics step:
 * ControllerScript.remain in GAMEMODE 1, otherwise ControllerScript.v_score.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScoreScript : MonoBehaviour {

	public GameObject objcanvas;

    public float scalepos;
	public Color temp;
	public Text myText;
	// Use this for initialization
	void Start () {
		myText = GetComponent<Text> ();
	

		temp = Color.gray;
		temp.a = 0.5f;
		GetComponent<Text> ().color = temp;
		GetComponent<Text> ().fontSize = 360;
	}

	void FixedUpdate () {
		if(objstart.GAMEMODE == 1)
		{	
			// A negative count is not shown; the last text stays.
			if(ControllerScript.remain >=0)
			{
				myText.text = ControllerScript.remain.ToString ();
			}
		}
		else
		{
			myText.text = ControllerScript.v_score.ToString ();
		}
	}
}
