/*
 * Sizes the panel to a 1920-unit height at screen aspect; 1080x2340 gives 887x1920.
 */
using UnityEngine;

public class gameoversc : MonoBehaviour {
    public GameObject controller;

    // Use this for initialization
    void Start() {
        GetComponent<RectTransform>().sizeDelta = new Vector2(Mathf.Ceil((Screen.width) / (Screen.height / 1920f)), Mathf.Ceil((Screen.height) / (Screen.height / 1920f)));
    }
}
