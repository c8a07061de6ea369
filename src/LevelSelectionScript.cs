/*
 * Holds inspector references for a scroll view and its buttons; no behaviour.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

public class LevelSelectionScript : MonoBehaviour
{
    private float Difference;
    public GameObject Buttons;
    public GameObject ScrollRect;
}
