// Stand-in for Unity (UnityEngine.UI): the UI components the scripts use; they keep their values.
using UnityEngine;

namespace UnityEngine.UI
{
	public class Graphic : Behaviour { public Color color = Color.white; }
	public class Text : Graphic { public string text = ""; public Font font; public int fontSize = 14; }
	public class Image : Graphic { public Sprite sprite; public float fillAmount = 1f; }
	public class Selectable : Behaviour
	{
		public static Selectable Selected { get; private set; }
		public void Select() { Selected = this; }
	}
	public class InputField : Selectable
	{
		public string text = "";
		public Graphic placeholder;
		public Text textComponent;
		public bool isFocused { get; private set; }
		public void ActivateInputField() { isFocused = true; Select(); }
	}
	public class ScrollRect : Behaviour
	{
		public RectTransform content;
		public bool horizontal = true;
		public bool vertical = true;
		public Vector2 velocity;
		// Unity's drag: the pointer dragging on an element inside the scroll view moves its content along the enabled
		// axes, one unit a screen pixel (a screen-space canvas of scale 1); a disabled ScrollRect does not move.
		internal static void Drag(Transform pressed, Vector3 delta)
		{
			for (Transform t = pressed; t != null; t = t.parent)
			{
				ScrollRect s = t.GetComponent<ScrollRect>();
				if (s == null) continue;
				if (s.isActiveAndEnabled && s.content != null && delta != Vector3.zero)
					s.content.localPosition += new Vector3(s.horizontal ? delta.x : 0, s.vertical ? delta.y : 0, 0);
				return;
			}
		}
	}
}
