/*
 * Sets the fixed prefixes of the score and high-score labels at start. The static active flag is
 * not read here.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class gameoverscript : MonoBehaviour
{
    public Text govertext;
    public Text highscoretext;

    public static bool active = false;
    // Use this for initialization
    void Start () {
        govertext.text = "SCORE:";
        highscoretext.text = "HIGHSCORE:";
	}
	
}
