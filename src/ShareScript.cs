/*
 * Shares a screenshot with a score or level message when pressed. The screenshot is captured to a
 * fixed file name, and a coroutine waits for the file to appear before passing it with the text to
 * NativeShare.Share. The message text depends on the scene, the game mode and whether the system
 * language is Turkish.
 */
using UnityEngine.EventSystems;
using System.Collections;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class ShareScript : MonoBehaviour, IPointerDownHandler {

    string Message;
    public string ScreenshotName = "screenshot.png";

    public void ShareScreenshotWithText(string text)
    {
        string screenShotPath = Application.persistentDataPath + "/" + ScreenshotName;
        // Deleting the old file first keeps the wait loop from treating a stale screenshot as the
        // new one.
        if (File.Exists(screenShotPath))
        {
            File.Delete(screenShotPath);
        }

        // The capture is written asynchronously, which is why the share is deferred.
        ScreenCapture.CaptureScreenshot(ScreenshotName);
        StartCoroutine(delayedShare(screenShotPath, text));
    }

    IEnumerator delayedShare(string screenShotPath, string text)
    {
        // Polls every 0.05 s of scaled time until the file exists.
        while (!File.Exists(screenShotPath))
        {
            yield return new WaitForSeconds(.05f);
        }

        NativeShare.Share(text, screenShotPath, "", "", "image/png", true, "");
    }

    string ShareMessage()
    {
        string message;
        // The "main" scene or GAMEMODE 0 uses the score message (choice 1), and otherwise the
        // level message (choice 2).
        if (SceneManager.GetActiveScene().name == "main" || objstart.GAMEMODE == 0)
        {
            message = GetMessageLang(1);
        }
        else
        {
            message = GetMessageLang(2);
        }
        return message;
    }

    private string GetMessageLang(int Choose)
    {
        string Message = "";
        if(Application.systemLanguage == SystemLanguage.Turkish)
        {
            // Any choice other than 1 or 2 yields an empty string.
            Message = (Choose == 1) ? "flipflop - Skorum " + ControllerScript.v_highscore + ".\n" + GetLink()
             : (Choose == 2) ? "flipflop - " + ControllerScript.LEVEL + ". leveldeyim.\n" + GetLink() : "";
        }
        else
        {
            Message = (Choose == 1) ? "flipflop - I got " + ControllerScript.v_highscore + " score.\n" + GetLink()
             : (Choose == 2) ? "flipflop - I am at level " + ControllerScript.LEVEL + ".\n" + GetLink() : "";
        }
        return Message;
    }

    private string GetLink()
    {
        // Both message variants end with this fixed two-platform link text.
        return "Android: https://goo.gl/UAk3vD\n\niOS: https://goo.gl/TSb1m2";
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        if (CameraScript.AllEnable == 1)
        {
            if(CheckKeyboard())
            {
                ShareScreenshotWithText(ShareMessage());
            }
        }
    }
    private bool CheckKeyboard()
    {
        return objstart.allEnabled;
    }
}
