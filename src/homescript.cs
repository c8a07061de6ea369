/*
 * Returns to scene 0 with a click sound; checks only objstart.allEnabled, not
 * CameraScript.AllEnable.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

public class homescript : MonoBehaviour, IPointerDownHandler
{
    public void OnPointerDown(PointerEventData eventData)
    {
        if (CheckKeyboard())
        {
            AudioSource.PlayClipAtPoint(objstart.ClickSound, Camera.main.transform.position);
            // PlayClipAtPoint plays through a temporary object with this name, and keeping it lets
            // the click finish across the scene load.
            DontDestroyOnLoad(GameObject.Find("One shot audio"));
            SceneManager.LoadScene(0);
        }
    }

    bool CheckKeyboard()
    {
        return objstart.allEnabled;
    }
}
