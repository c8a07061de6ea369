// Stand-in for Unity's UI: Text, Image, Button, UnityEvent and the pointer-down handler, with only
// the members the scripts call. Text sizes are estimated from characters and font size.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace UnityEngine.Events
{
	public delegate void UnityAction();

	public class UnityEvent
	{
		readonly List<UnityAction> listeners = new List<UnityAction>();
		public void AddListener(UnityAction call) => listeners.Add(call);
		public void Invoke() { foreach (UnityAction a in listeners.ToArray()) a(); }
	}
}

namespace UnityEngine.EventSystems
{
	public class PointerEventData { }

	public interface IPointerDownHandler
	{
		void OnPointerDown(PointerEventData eventData);
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
		public int fontSize = 14;
		public Color color = Color.black;

		string[] Lines => Regex.Replace(text ?? "", "<[^>]*>", "").Split('\n');
		float Width(string line) => line.Length * fontSize * 0.55f;

		public float preferredWidth => Lines.Max(Width);

		// Lines wrap at the width of the text's rect, when it has one.
		public float preferredHeight
		{
			get
			{
				float wrap = transform is RectTransform r ? r.sizeDelta.x : 0;
				int rows = Lines.Sum(l => wrap > 1 ? Math.Max(1, (int)Math.Ceiling(Width(l) / wrap)) : 1);
				return rows * fontSize * 1.15f;
			}
		}
	}

	public class Image : Behaviour
	{
		public Sprite sprite;
	}

	public class Button : Behaviour
	{
		public class ButtonClickedEvent : Events.UnityEvent { }
		public ButtonClickedEvent onClick = new ButtonClickedEvent();
	}
}
