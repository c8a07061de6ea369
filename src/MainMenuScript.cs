/*
 * Shows the current level on a menu button and opens that level when the button is pressed. The
 * label is rewritten on every physics step, so it follows changes to objstart.CURRENTLEVEL. The
 * press goes through the same two input gates as the other buttons.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class MainMenuScript : MonoBehaviour, IPointerDownHandler
{
    public GameObject Child;
    /// <summary>
    /// Static, so the latest Start overwrites it if more than one instance exists.
    /// </summary>
    public static Text ChildText;
    void Start()
    {
        ChildText = Child.GetComponent<Text>();
    }
    void FixedUpdate()
    {
        ChildText.text = "LEVEL " + objstart.CURRENTLEVEL.ToString();
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        if (CameraScript.AllEnable == 1)
        {
            if (CheckKeyboard())
            {
                AudioSource.PlayClipAtPoint(objstart.ClickSound, Camera.main.transform.position);
                // Needs an active object with this exact name; GameObject.Find returns null
                // otherwise, and the call then throws.
                GameObject.Find("levelloading(Clone)").GetComponent<objstart>().OpenLevel(objstart.CURRENTLEVEL);
                objstart.GAMEMODE = 1;
            }
        }
    }

    bool CheckKeyboard()
    {
        return objstart.allEnabled;
    }
}
