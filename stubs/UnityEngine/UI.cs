// Stand-in for Unity (UnityEngine.UI): the UI components the scripts use; they keep their values.
using UnityEngine;

namespace UnityEngine.UI
{
	public class Graphic : Behaviour { public Color color = Color.white; }
	public class Text : Graphic { public string text = ""; public Font font; public int fontSize = 14; }
	public class Image : Graphic { public Sprite sprite; public float fillAmount = 1f; }
	public class Selectable : Behaviour
	{
		public bool interactable = true;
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
		public void DeactivateInputField() { isFocused = false; }
	}
	public class ScrollRect : Behaviour
	{
		public RectTransform content;
		public bool horizontal = true;
		public bool vertical = true;
		public Vector2 velocity;
	}
}
