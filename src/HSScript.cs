/*
 * A button that plays the click sound and loads scene 1 with GAMEMODE 0. It only acts when both
 * the touch gate and objstart.allEnabled allow it.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

public class HSScript : MonoBehaviour, IPointerDownHandler
{
    public void OnPointerDown(PointerEventData eventData)
    {
        if (CameraScript.AllEnable == 1)
        {
                if (CheckKeyboard())
                {
                    AudioSource.PlayClipAtPoint(objstart.ClickSound, Camera.main.transform.position);
                    objstart.GAMEMODE = 0;
                    SceneManager.LoadScene(1);
                }
        }
    }

    bool CheckKeyboard()
    {
        return objstart.allEnabled;
    }
}
