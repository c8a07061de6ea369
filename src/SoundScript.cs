/*
 * Toggles all game audio by setting AudioListener.volume to 1 or 0 and swaps the button sprite to
 * match. The state is kept in the static SoundOn flag, so each new instance shows the right sprite
 * in Awake.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class SoundScript : MonoBehaviour, IPointerDownHandler {

    public Sprite SOn, SOff;
    /// <summary>
    /// Being static, it survives scene loads, and it starts as on.
    /// </summary>
    public static bool SoundOn = true;

    void Awake()
    {
        if (SoundOn)
        {
            GetComponent<Image>().sprite = SOn;
        }
        else
        {
            GetComponent<Image>().sprite = SOff;
        }
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        if (CameraScript.AllEnable == 1)
        {
            if (CheckKeyboard())
            {
                if (!SoundOn)
                {
                    SoundOn = true;
                    // Volume is restored before the click plays, so the click is heard. Turning
                    // sound off plays no click.
                    AudioListener.volume = 1;
                    GetComponent<Image>().sprite = SOn;
                    // This requires an AudioSource on the same object.
                    GetComponent<AudioSource>().PlayOneShot(objstart.ClickSound);
                    return;
                }
                else
                {
                    AudioListener.volume = 0;
                    SoundOn = false;
                    GetComponent<Image>().sprite = SOff;
                    return;
                }
            }
        }
    }

    private bool CheckKeyboard()
    {
        return objstart.allEnabled;
    }
}
