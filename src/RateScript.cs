/*
 * Plays a click and opens the store page when pressed, but only while both the
 * CameraScript.AllEnable and objstart.allEnabled flags allow input.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class RateScript : MonoBehaviour,IPointerDownHandler {

    public void Rate()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.belribex.flipflop");
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        // The value 0 is set by SelectLevelScript while its level menu is open, so a press here is
        // ignored then.
        if (CameraScript.AllEnable == 1)
        {
            if (CheckKeyboard())
            {
                AudioSource.PlayClipAtPoint(objstart.ClickSound, Camera.main.transform.position);
                Rate();
            }
        }
    }


    private bool CheckKeyboard()
    {
        return objstart.allEnabled;
    }
}
