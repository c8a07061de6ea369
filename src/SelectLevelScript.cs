/*
 * Runs a two-button level menu: pressing the panel toggles the buttons, which either jump to the
 * last reached level or open a number pad to type one. While the menu is open,
 * CameraScript.AllEnable is 0, which blocks the other buttons, and CheckIfOutside polls to close
 * it when the player presses outside. Typed input is read by WInput polling the keyboard each
 * fixed step. While it waits, objstart.allEnabled is cleared, which blocks every button that
 * checks it. In scenes other than "main", the chosen level is also written to the next-level
 * script and the retry/next label.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class SelectLevelScript : MonoBehaviour, IPointerDownHandler {

    public CurrentLevelScript CurrentLevelScr;
    public GameObject RetryNext;
    public nextscript NextScr;
    /// <summary>
    /// Thresholds in world units for the outside-press test, set once in Start.
    /// </summary>
    float ScalingFactorX, ScalingFactorY;
    public Button LastLevel, SelectLevel;
    /// <summary>
    /// 0 means the buttons are hidden and 1 means they are shown. A press toggles between the two.
    /// </summary>
    int Clicked = 0;
    TouchScreenKeyboard KBoard;
    public static GameObject Levelloader;

    // Use this for initialization
    void Start()
    {
        // Child order matters: child 0 must be the last-level button and child 1 the select-level
        // button.
        LastLevel = transform.GetChild(0).GetComponent<Button>();
        SelectLevel = transform.GetChild(1).GetComponent<Button>();
        LastLevel.onClick.AddListener(LastLevelClicked);
        SelectLevel.onClick.AddListener(SelectLevelClicked);
        // The factor is the sprite size times Screen.height/1920. For example, a 100-wide sprite
        // on a 960-high screen gives 50. The Y value is also multiplied by 5.
        ScalingFactorX = GetComponent<Image>().sprite.rect.width * (Screen.height / (1080.0f * (16.0f / 9.0f)));
        ScalingFactorY = GetComponent<Image>().sprite.rect.height * (Screen.height / (1080.0f * (16.0f / 9.0f))) * 5f;

        // Outside "main", the references are found by object name, so those objects must exist in
        // the scene. In "main" they are never used.
        if (SceneManager.GetActiveScene().name != "main")
        {
            CurrentLevelScr = GameObject.Find("CurrentLevel").GetComponent<CurrentLevelScript>();
            NextScr = GameObject.Find("next").GetComponent<nextscript>();
            RetryNext = GameObject.Find("RetryNext");
        }
    }

    void LastLevelClicked()
    {
        if (CheckKeyboard())
        {
            AudioSource.PlayClipAtPoint(objstart.ClickSound, Camera.main.transform.position);
            if (SceneManager.GetActiveScene().name == "main")
            {
                // Levels 1 or below fall back to 1, so a new player starts at level 1.
                if (objstart.LASTLEVEL > 1)
                {
                    objstart.CURRENTLEVEL = objstart.LASTLEVEL;
                    DisableChilds();
                }
                else
                {
                    objstart.CURRENTLEVEL = 1;
                    DisableChilds();
                }
            }
            else
            {
                if (objstart.LASTLEVEL > 1)
                {
                    objstart.CURRENTLEVEL = objstart.LASTLEVEL;
                    // nextlevel is always set to one less than the level chosen. For example,
                    // level 5 gives 4.
                    NextScr.nextlevel = objstart.LASTLEVEL - 1;
                }
                else
                {
                    objstart.CURRENTLEVEL = 1;
                    NextScr.nextlevel = 0;
                }
                // A "FAIL!" result labels the button RETRY, and any other result labels it NEXT.
                if (CurrentLevelScr.leveltext.text == "FAIL!")
                {
                    RetryNext.GetComponent<Text>().text = "<size=64> <color=black>RETRY LEVEL\n<size= 256>" + objstart.LASTLEVEL.ToString() + "</size> </color></size>";
                }
                else
                {
                    RetryNext.GetComponent<Text>().text = "<size=64> <color=black>NEXT LEVEL\n<size= 256>" + objstart.LASTLEVEL.ToString() + "</size> </color></size>";
                }
                DisableChilds();
            }
        }
    }

    void SelectLevelClicked()
    {
        if (CheckKeyboard())
        {
            AudioSource.PlayClipAtPoint(objstart.ClickSound, Camera.main.transform.position);
            // Any earlier polling is cancelled first so that only one WInput chain runs.
            CancelInvoke("WInput");
            if (!TouchScreenKeyboard.visible)
            {
                EnableClicks(false);
                // Clicks stay disabled until WInput re-enables them, whether the input is
                // accepted, rejected or cancelled.
                KBoard = TouchScreenKeyboard.Open("", TouchScreenKeyboardType.NumberPad);
                WInput();
            }
            // Levelloader is static and must already reference an object with a BannerScript.
            Levelloader.GetComponent<BannerScript>().ToTheBottom();
        }
    }

    private void WInput()
    {
        // Re-invokes itself every fixed step while the keyboard is visible. Once it is done, it
        // handles the input.
        if (KBoard != null && KBoard.done)
        {
            int typed;
            // Text that does not parse falls back to the current level.
            int indexlvl = (int.TryParse(KBoard.text, out typed)) ? typed : objstart.CURRENTLEVEL;
            // Accepts only 1 to min(LASTLEVEL, MAXLEVELS). For example, with LASTLEVEL 12, typing
            // 15 changes nothing but still re-enables clicks.
            if (indexlvl <= objstart.LASTLEVEL && indexlvl > 0 && indexlvl <= ControllerScript.MAXLEVELS)
            {
                if (SceneManager.GetActiveScene().name == "main")
                {
                    objstart.CURRENTLEVEL = indexlvl;
                }
                else
                {
                    objstart.CURRENTLEVEL = indexlvl;
                    if (CurrentLevelScr.leveltext.text == "FAIL!")
                    {
                        RetryNext.GetComponent<Text>().text = "<size=64> <color=black>RETRY LEVEL\n<size= 256>" + indexlvl.ToString() + "</size> </color></size>";
                    }
                    else
                    {
                        RetryNext.GetComponent<Text>().text = "<size=64> <color=black>NEXT LEVEL\n<size= 256>" + indexlvl.ToString() + "</size> </color></size>";
                    }
                    NextScr.nextlevel = indexlvl - 1;
                }
                DisableChilds();

            }
            EnableClicks(true);
            return;
        }
        else if (TouchScreenKeyboard.visible)
        {
            Invoke("WInput", Time.fixedDeltaTime);
            return;
        }
        // This is reached when the keyboard closed without finishing, so polling stops and input
        // returns.
        CancelInvoke("WInput");
        EnableClicks(true);
    }

    public void EnableChilds()
    {
        Invoke("CheckIfOutside", Time.fixedDeltaTime);
        transform.GetChild(0).gameObject.SetActive(true);
        transform.GetChild(1).gameObject.SetActive(true);
        // Setting 0 blocks the Rate, Share and Sound buttons until DisableChilds sets it back to
        // 1.
        CameraScript.AllEnable = 0;
        Clicked = 1;
        return;
    }

    public void EnableClicks(bool enabled)
    {
        objstart.allEnabled = enabled;
    }

    public void DisableChilds()
    {
        CancelInvoke("CheckIfOutside");
        transform.GetChild(0).gameObject.SetActive(false);
        transform.GetChild(1).gameObject.SetActive(false);
        CameraScript.AllEnable = 1;
        Clicked = 0;
        return;
    }

    void CheckIfOutside()
    {
        // It reschedules itself before checking, so it keeps polling until DisableChilds cancels
        // it.
        Invoke("CheckIfOutside", Time.fixedDeltaTime);
        if (Input.GetMouseButton(0))
        {
            // A held press farther than either threshold from this object, on its axis, closes the
            // menu.
            if (Mathf.Abs(Camera.main.ScreenToWorldPoint(Input.mousePosition).x - transform.position.x) > ScalingFactorX ||
                Mathf.Abs(Camera.main.ScreenToWorldPoint(Input.mousePosition).y - transform.position.y) > ScalingFactorY)
            {
                DisableChilds();
            }
        }
    }

    /// <summary>
    /// Unlike the other buttons, this one checks only allEnabled, so it can also close an open
    /// menu.
    /// </summary>
    public void OnPointerDown(PointerEventData eventData)
    {
        if (CheckKeyboard())
        {
            AudioSource.PlayClipAtPoint(objstart.ClickSound, Camera.main.transform.position);
            if (Clicked == 0)
            {
                EnableChilds();
            }
            else
            {
                DisableChilds();
            }
        }
    }
    private bool CheckKeyboard()
    {
        return objstart.allEnabled;
    }
}
