// Stand-in for the Unity engine (not Unity itself): keyboard and mouse input, fed by the host
// before each frame.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum KeyCode
	{
		A,
		C,
		D,
		E,
		G,
		J,
		Q,
		W,
		Escape
	}

	public static class Input
	{
		/// <summary>The keys the host holds down for the coming frame.</summary>
		public static readonly HashSet<KeyCode> held = new HashSet<KeyCode> ();
		/// <summary>Whether the host holds mouse button 0 (a touch) for the coming frame.</summary>
		public static bool mouseHeld;
		static readonly HashSet<KeyCode> was = new HashSet<KeyCode> ();
		static bool mouseWas;
		static Vector2 pressedAt;

		/// <summary>Pixels from the screen's bottom-left corner, as in Unity.</summary>
		public static Vector3 mousePosition { get; set; }

		internal static Vector2 guiMouse { get { return new Vector2 (mousePosition.x, Screen.height - mousePosition.y); } }
		internal static Vector2 guiPressedAt { get { return new Vector2 (pressedAt.x, Screen.height - pressedAt.y); } }
		static bool mouseNow;
		static readonly HashSet<KeyCode> now = new HashSet<KeyCode> ();

		internal static void BeginFrame ()
		{
			was.Clear ();
			was.UnionWith (now);
			now.Clear ();
			now.UnionWith (held);
			mouseWas = mouseNow;
			mouseNow = mouseHeld;
			if (GetMouseButtonDown (0))
				pressedAt = mousePosition;
		}

		public static bool GetKey (KeyCode key) { return now.Contains (key); }
		public static bool GetKeyDown (KeyCode key) { return now.Contains (key) && !was.Contains (key); }
		public static bool GetKeyUp (KeyCode key) { return !now.Contains (key) && was.Contains (key); }
		public static bool anyKeyDown { get { return !now.IsSubsetOf (was) || GetMouseButtonDown (0); } }
		public static bool GetMouseButton (int button) { return button == 0 && mouseNow; }
		public static bool GetMouseButtonDown (int button) { return button == 0 && mouseNow && !mouseWas; }
		public static bool GetMouseButtonUp (int button) { return button == 0 && !mouseNow && mouseWas; }
	}
}
