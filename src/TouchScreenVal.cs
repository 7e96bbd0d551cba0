using UnityEngine;

/// <summary>
/// One touch area on screen: a rect in fractions of the screen and its texture. A touch is mouse
/// button 0, and it belongs to the area only if it began inside it.
/// </summary>
[System.Serializable]
public class TouchScreenVal
{

	public Rect area;
	public Texture texture;
	public Texture knob;
	private bool touching;
	private Vector2 lastPosition;

	private Rect Pixels ()
	{

		return new Rect (area.x * Screen.width, area.y * Screen.height, area.width * Screen.width, area.height * Screen.height);
	}

	private bool Held ()
	{

		if (Input.GetMouseButtonDown (0)) {

			// GUI rects run from the top-left corner, mouse positions from the bottom-left.
			touching = Pixels ().Contains (new Vector2 (Input.mousePosition.x, Screen.height - Input.mousePosition.y));
			lastPosition = Input.mousePosition;
		}

		return touching && Input.GetMouseButton (0);
	}

	public bool OnTouchPress ()
	{

		return Held ();
	}

	public bool OnTouchRelease ()
	{

		return touching && Input.GetMouseButtonUp (0);
	}

	/// <summary>
	/// The held touch's offset from the area's centre, in pixels or as a fraction of half the area.
	/// </summary>
	public Vector2 OnTouchDirection (bool pixels)
	{

		if (!Held ()) {

			return Vector2.zero;
		}

		Rect r = Pixels ();
		Vector2 offset = new Vector2 (Input.mousePosition.x - (r.x + r.width / 2), Input.mousePosition.y - (Screen.height - r.y - r.height / 2));
		return pixels ? offset : Scaled (offset, r);
	}

	/// <summary>
	/// How far the held touch moved since the last call, in pixels or as a fraction of half the area.
	/// </summary>
	public Vector2 OnDragDirection (bool pixels)
	{

		if (!Held ()) {

			return Vector2.zero;
		}

		Vector2 drag = (Vector2)Input.mousePosition - lastPosition;
		lastPosition = Input.mousePosition;
		return pixels ? drag : Scaled (drag, Pixels ());
	}

	private Vector2 Scaled (Vector2 v, Rect r)
	{

		return new Vector2 (Mathf.Clamp (v.x / (r.width / 2), -1, 1), Mathf.Clamp (v.y / (r.height / 2), -1, 1));
	}

	public void Draw ()
	{

		GUI.DrawTexture (Pixels (), texture);
	}

	/// <summary>
	/// Draws the move pad with its knob at the held touch.
	/// </summary>
	public void DrawMove ()
	{

		Draw ();

		if (touching && Input.GetMouseButton (0)) {

			Rect r = Pixels ();
			GUI.DrawTexture (new Rect (Input.mousePosition.x - r.width / 6, Screen.height - Input.mousePosition.y - r.height / 6, r.width / 3, r.height / 3), knob);
		}
	}

	/// <summary>
	/// Forgets any touch in progress.
	/// </summary>
	public void Initial ()
	{

		touching = false;
	}
}
