using UnityEngine;

public class ColorScript : MonoBehaviour {
	//paints the part in its own colour after a swap
	public void Coloring()
	{
		if (gameObject.name == "obj_whitepart(Clone)")
			GetComponent<SpriteRenderer> ().color = Color.white;
		else
			GetComponent<SpriteRenderer> ().color = Color.black;
	}
}
