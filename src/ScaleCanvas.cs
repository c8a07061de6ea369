/*
 * Scales this object uniformly by screen height over 1920 whenever CallMe runs.
 */
using UnityEngine;

public class ScaleCanvas : MonoBehaviour {

    public void CallMe()
    {
        transform.localScale = new Vector3(Screen.height / 1920f, Screen.height / 1920f, 1);
    }
}
