using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Holds no behaviour yet; the empty Start does nothing.
/// </summary>
public class inputscript : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
    }
}
