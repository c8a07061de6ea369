/*
 * A button that opens the Google Play Games leaderboard, signing in first if needed. Report
 * submits a score: if the user is not signed in, it tries to authenticate, and after a failed
 * attempt later tries are silent. Awake must run before ShowTheLeaderBoard, because that method
 * casts Social.Active to PlayGamesPlatform, which Activate installs.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.SocialPlatforms;

using GooglePlayGames;
using GooglePlayGames.BasicApi;

public class LeaderBoardsScript : MonoBehaviour, IPointerDownHandler
{
    public static string GCLEADERBOARDID = "17";

    private int GameLoaded;
    public static bool ASKEDFORAUTH;
    public static bool IsSilent;

    void Awake()
    {
        // GameLoaded is an instance field that starts at 0, so this runs every time a new instance
        // awakes, not once per process.
        if (GameLoaded == 0)
        {
            GameLoaded = 1;
            PlayGamesPlatform.Activate();
            // Loads saved data at the same time the platform is activated.
            SaveLoad.Load();
        }
    }

    public void AuthThenShowLeaderBoard()
    {
        Social.localUser.Authenticate(success =>
        {
            // It also checks the current state because authentication can report failure for a
            // user who is already signed in.
            if (success || Social.localUser.authenticated)
            {
                ShowTheLeaderBoard();
            }
        }
        );
    }

    public void Report(int score)
    {
        if (!PlayGamesPlatform.Instance.localUser.authenticated)
        {
            // Passing IsSilent as the silent flag shows the sign-in UI only until one attempt has
            // failed.
            PlayGamesPlatform.Instance.Authenticate((bool success)=> {
            if (success)
            {
                Debug.Log("Silently signed in! Welcome " + PlayGamesPlatform.Instance.localUser.userName);
                Social.ReportScore(score, "LEADERBOARD_ID_PLACEHOLDER", null);
            }
            else
            {
                // Later Report calls will try to sign in without UI.
                IsSilent = true;
                Debug.Log("Oh... we're not signed in.");
            }

            }, IsSilent);
        }
        else
        {
            Debug.Log("We're already signed in");
            Social.ReportScore(score, "LEADERBOARD_ID_PLACEHOLDER", null);
        }
    }

    public void ShowTheLeaderBoard()
    {
        ((PlayGamesPlatform)Social.Active).ShowLeaderboardUI("LEADERBOARD_ID_PLACEHOLDER");
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        if(CameraScript.AllEnable == 1)
        {
            if (CheckKeyboard())
            {
                AudioSource.PlayClipAtPoint(objstart.ClickSound, Camera.main.transform.position);
                if (Social.localUser.authenticated)
                {
                    ShowTheLeaderBoard();
                }
                else
                { AuthThenShowLeaderBoard(); }
            }
        }
    }
    bool CheckKeyboard()
    {
        return objstart.allEnabled;
    }
}
