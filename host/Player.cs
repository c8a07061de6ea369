// What a player does to the running game: taps, swipes, waits, types, focus and the back key, as the
// host's commands and the tests give them.
using System;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static class Player
{
	/// <summary>An active object by name (or name prefix); "A/B" is the child B of A.</summary>
	public static GameObject Find(string path)
	{
		string[] parts = path.Split('/');
		GameObject[] active = Engine.Objects.Where(o => o.activeInHierarchy).ToArray();
		GameObject g = active.FirstOrDefault(o => o.name == parts[0]) ?? active.FirstOrDefault(o => o.name.StartsWith(parts[0]));
		for (int i = 1; g != null && i < parts.Length; i++)
			g = active.FirstOrDefault(o => o.transform.parent == g.transform && o.name == parts[i]);
		return g;
	}

	static Vector3 ScreenPoint(GameObject g) => Camera.main.WorldToScreenPoint(g.transform.position);

	/// <summary>Presses on the object for one step: a UI object gets OnPointerDown or its click.</summary>
	public static bool Tap(string name) => Tap(Find(name));

	public static bool Tap(GameObject g)
	{
		if (g == null)
			return false;
		Engine.Press(ScreenPoint(g));
		Engine.Step(() =>
		{
			foreach (IPointerDownHandler h in g.GetComponents<IPointerDownHandler>())
				h.OnPointerDown(new PointerEventData());
			g.GetComponent<Button>()?.onClick.Invoke();
		});
		Engine.Release();
		Engine.Step();
		return true;
	}

	/// <summary>Presses on a piece, drags past the swipe distance, and lets go.</summary>
	public static bool Swipe(string name, string direction) => Swipe(Find(name), direction);

	public static bool Swipe(GameObject g, string direction)
	{
		if (g == null)
			return false;
		float distance = 200 * Screen.height / 1920f;
		Vector3 p = ScreenPoint(g);
		Engine.Press(p);
		Engine.Step();
		Engine.Drag(p + (direction == "left" ? new Vector3(-distance, 0) : direction == "right" ? new Vector3(distance, 0) : new Vector3(0, distance)));
		Engine.Step();
		Engine.Release();
		Engine.Step();
		return true;
	}

	public static void Wait(int steps)
	{
		for (int i = 0; i < steps && !Application.quitRequested; i++)
			Engine.Step();
	}

	/// <summary>Finishes the number keyboard with the text; null dismisses it.</summary>
	public static void Type(string text)
	{
		Engine.TypeText(text);
		Wait(2);
	}

	public static void Focus()
	{
		Engine.Focus(false);
		Engine.Focus(true);
		Engine.Step();
	}

	public static void Back()
	{
		Engine.PressKey(KeyCode.Escape);
		Engine.Step();
	}

	/// <summary>The active objects, indented under their parents, with position, text and UI sprite.</summary>
	public static string Show()
	{
		var s = new StringBuilder();
		foreach (GameObject g in Engine.Objects.Where(o => o.activeInHierarchy && o.transform.parent == null))
			Show(g, 0, s);
		return s.ToString();
	}

	static void Show(GameObject g, int depth, StringBuilder s)
	{
		Vector3 p = g.transform.position;
		s.Append(new string(' ', 2 * depth)).Append(g.name).Append($" ({p.x:0}, {p.y:0})");
		Text text = g.GetComponent<Text>();
		if (text != null && text.text != "")
			s.Append(" \"").Append(Regex.Replace(text.text, "<[^>]*>", "").Replace("\n", " | ")).Append('"');
		Image image = g.GetComponent<Image>();
		if (image != null && image.sprite != null)
			s.Append(" [").Append(image.sprite.name).Append(']');
		s.AppendLine();
		for (int i = 0; i < g.transform.childCount; i++)
			if (g.transform.GetChild(i).gameObject.activeSelf)
				Show(g.transform.GetChild(i).gameObject, depth + 1, s);
	}
}
