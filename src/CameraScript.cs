/*
 * Sets up the scene camera and one-time app services, and blocks button input while a touch is
 * held at load. GAMELOADED and AllEnable are static, so they survive scene loads and are shared
 * with other scripts. Start creates the ad service, the analytics object and the level loader only
 * on the first load in a process.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class CameraScript : MonoBehaviour
{
    public static int GAMELOADED;
    public GameObject levelloader;
    public GameObject Canvas;
    public GameObject gameAnly;
    public int SceneLoaded;

    /// <summary>
    /// Read by the menu buttons before they act; 0 blocks them until every finger is lifted.
    /// </summary>
    public static int AllEnable = 1;
    public int OnClick;

    private void Awake()
    {
        // An orthographic size of half the pixel height makes one world unit one pixel; integer
        // division rounds down, so a height of 1921 gives 960.
        Camera.main.orthographicSize = Screen.height / 2;
        Canvas.GetComponent<ScaleCanvas>().CallMe();
        // A finger already down when the scene loads would otherwise fire a button; WaitFor
        // re-enables input once it lifts.
        if (Input.touchCount >= 1) { AllEnable = 0; OnClick = 1; WaitFor(); }
        if (GAMELOADED == 0)
        {
            Application.targetFrameRate = 60;
        }
    }
    // Use this for initialization
    void Start()
    {
        if (GAMELOADED == 0)
        {
            GoogleMobileAds.Api.MobileAds.Initialize("ADMOB_APP_ID_PLACEHOLDER");
            Instantiate(gameAnly, Vector3.zero, Quaternion.identity);

            Instantiate(levelloader, new Vector3(0, 0, 0), Quaternion.identity);
            GAMELOADED = 1;
        }
    }

    void Update()
    {

        // On Android the back button arrives as Escape.
        if (Input.GetKeyDown(KeyCode.Escape))
            Application.Quit();

    }

    void WaitFor()
    {
        if (Input.touchCount <= 0)
        {
            CancelInvoke("WaitFor");
            OnClick = 0;
            AllEnable = 1;
        }
        else
        {
            // Polls again after one physics step until the touch count drops to zero.
            Invoke("WaitFor", Time.fixedDeltaTime);
        }
    }
}
