// Stand-in for the Unity engine (not Unity itself): immediate-mode GUI. Each OnGUI pass records
// what it drew, which is what the host prints as the screen: the renderer's stand-in.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Texture : Object
	{
	}

	public class AudioClip : Object
	{
	}

	public class GUITexture : Behaviour
	{
	}

	public class GUIStyle
	{
		public string name = "";
		public int fontSize;
	}

	public class GUISkin : Object
	{
		public GUIStyle[] customStyles = new GUIStyle[0];
	}

	public static class GUI
	{
		/// <summary>One thing drawn: "texture", "label" or "button", with its name or text.</summary>
		public struct Drawn
		{
			public string kind, what;
			public Rect rect;
			public override string ToString () { return kind + " " + what + " " + rect; }
		}

		public static GUISkin skin;
		/// <summary>What the last OnGUI pass drew, in order.</summary>
		public static List<Drawn> screen = new List<Drawn> ();
		static bool clickUsed;

		internal static void BeginPass ()
		{
			screen = new List<Drawn> ();
			clickUsed = false;
		}

		static void Record (string kind, string what, Rect rect)
		{
			screen.Add (new Drawn { kind = kind, what = what, rect = rect });
		}

		public static void DrawTexture (Rect position, Texture image)
		{
			Record ("texture", image == null ? "(none)" : image.name, position);
		}

		public static void Label (Rect position, string text, GUIStyle style)
		{
			Record ("label", text, position);
		}

		public static bool Button (Rect position, string text)
		{
			return Button (position, text, null);
		}

		/// <summary>True when a click, pressed and released inside, lands here and no earlier button took it.</summary>
		public static bool Button (Rect position, string text, GUIStyle style)
		{
			Record ("button", text != "" ? text : style == null ? "" : style.name, position);
			if (clickUsed || !Input.GetMouseButtonUp (0) || !position.Contains (Input.guiMouse) || !position.Contains (Input.guiPressedAt))
				return false;
			clickUsed = true;
			return true;
		}
	}
}
