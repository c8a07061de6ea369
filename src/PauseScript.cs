/*
 * Freezes the game and shows a 3-2-1-GO countdown when the app regains focus while the static
 * EnablePause flag is set, then shrinks the pause image away and restores time. OnApplicationFocus
 * starts Timer, Timer chains into ScaleDown, and RevertPosition cancels both. Coroutines are
 * started and stopped by string name, which string-based StopCoroutine needs in order to find
 * them.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class PauseScript : MonoBehaviour
{

    public GameObject PauseTimer;
    public Text PauseText;
    public GameObject PauseIMG;
    public static bool EnablePause = false;

    // Use this for initialization
    void Start()
    {
        PauseText = PauseTimer.GetComponent<Text>();
    }

    void OnApplicationFocus(bool focusStatus)
    {
        if(focusStatus)
        {
            if(EnablePause)
            {
                PauseIMG.transform.localScale = Vector2.one;
                // Stopping both first means a repeated focus event restarts the countdown instead
                // of running two at once.
                StopCoroutine("Timer");
                StopCoroutine("ScaleDown");
                StartCoroutine("Timer");
            }
        }
    }

    IEnumerator Timer()
    {
        PauseIMG.SetActive(true);
        PauseTimer.SetActive(true);
        Time.timeScale = 0f;
        // Steps of 60: 240 shows 3, 180 shows 2, 120 shows 1, 60 shows GO! in the smaller font,
        // and 0 ends the loop.
        int time = 240;
        while (time > 0)
        {
            PauseText.fontSize = (time > 60) ? 192 : 144;
            PauseText.text = time > 60 ? ((time - 60) / 60).ToString() : "GO!";
            time -= 60;
            // A realtime wait is needed because timeScale is 0, so the four steps take two real
            // seconds.
            yield return new WaitForSecondsRealtime(0.5f);
        }
        PauseText.text = string.Empty;
        StopCoroutine("ScaleDown");
        StartCoroutine("ScaleDown");
    }

    IEnumerator ScaleDown()
    {
        float Scale = 1f;
        while(Scale > 0)
        {
            Scale -= 0.1f;
            // Takes about ten steps of 1/60 s, and any negative overshoot is clamped to zero
            // scale.
            PauseIMG.transform.localScale = (Scale >= 0f) ? new Vector2(Scale, Scale) : new Vector2(0f, 0f);
            yield return new WaitForSecondsRealtime(1f / 60f);
        }
        PauseIMG.SetActive(false);
        PauseTimer.SetActive(false);
        Time.timeScale = 1f;
    }

    public void RevertPosition()
    {
        StopCoroutine("ScaleDown");
        StopCoroutine("Timer");
        PauseIMG.SetActive(false);
        PauseTimer.SetActive(false);
        Time.timeScale = 1f;
    }
}
