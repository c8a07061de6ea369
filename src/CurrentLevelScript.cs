/*
 * Holds a Text reference set in the inspector; no behaviour.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class CurrentLevelScript : MonoBehaviour {
	public Text leveltext;
}
