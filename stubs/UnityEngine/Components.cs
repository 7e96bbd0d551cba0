// Stand-in for the Unity engine (not Unity itself): camera, animator, audio, uGUI pieces and the
// WWW web request.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Net.Http;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float fieldOfView = 60;

		public static Camera main {
			get {
				GameObject go = GameObject.FindGameObjectWithTag ("MainCamera");
				return go == null ? null : go.GetComponent<Camera> ();
			}
		}

		float tanHalf { get { return (float)Math.Tan (fieldOfView * Mathf.Deg2Rad / 2); } }
		float aspect { get { return (float)Screen.width / Screen.height; } }

		/// <summary>x and y from 0 to 1 across the view, z the distance in front of the camera.</summary>
		public Vector3 WorldToViewportPoint (Vector3 position)
		{
			Vector3 p = transform.InverseTransformPoint (position);
			return new Vector3 ((p.x / (p.z * tanHalf * aspect) + 1) / 2, (p.y / (p.z * tanHalf) + 1) / 2, p.z);
		}

		public Ray ScreenPointToRay (Vector3 position)
		{
			float x = (position.x / Screen.width * 2 - 1) * tanHalf * aspect, y = (position.y / Screen.height * 2 - 1) * tanHalf;
			return new Ray (transform.position, transform.rotation * new Vector3 (x, y, 1));
		}
	}

	public struct AnimatorStateInfo
	{
		internal string state;
		public bool IsName (string name) { return state == name; }
	}

	public class Animator : Behaviour
	{
		/// <summary>The parameters set so far, by name, for the host to tell.</summary>
		public readonly Hashtable parameters = new Hashtable ();
		/// <summary>The controller data: which state the parameters put the base layer in.</summary>
		public Func<Animator, string> controller = a => "Idle";

		public void SetFloat (string name, float value) { parameters [name] = value; }
		public float GetFloat (string name) { return parameters [name] is float f ? f : 0; }
		public void SetBool (string name, bool value) { parameters [name] = value; }
		public bool GetBool (string name) { return parameters [name] is bool b && b; }
		public void ForceStateNormalizedTime (float normalizedTime) { }
		public AnimatorStateInfo GetCurrentAnimatorStateInfo (int layerIndex) { return new AnimatorStateInfo { state = controller (this) }; }
	}

	public class AudioSource : Behaviour
	{
		/// <summary>The clips played, for the host to tell.</summary>
		public readonly List<string> played = new List<string> ();

		public void PlayOneShot (AudioClip clip, float volumeScale)
		{
			played.Add (clip == null ? "(none)" : clip.name);
		}

		/// <summary>One-shots play out at once here, so there is nothing left to stop.</summary>
		public void Stop () { }
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}

	public class CanvasGroup : Component
	{
		public bool interactable = true;
		public bool blocksRaycasts = true;
	}

	public class RectTransform : Component
	{
		public Vector2 offsetMin, offsetMax;
	}

	public class WWWForm
	{
		internal readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>> ();
		public void AddField (string fieldName, string value) { fields.Add (new KeyValuePair<string, string> (fieldName, value)); }
	}

	/// <summary>A web request made with HttpClient, which honours the http_proxy setting. It completes before the constructor returns.</summary>
	public class WWW
	{
		static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds (10) };
		public string text { get; private set; }
		public string error { get; private set; }
		public bool isDone { get; private set; }

		public WWW (string url) : this (url, null) { }

		public WWW (string url, WWWForm form)
		{
			try {
				HttpResponseMessage response = form == null ? client.GetAsync (url).Result : client.PostAsync (url, new FormUrlEncodedContent (form.fields)).Result;
				text = response.Content.ReadAsStringAsync ().Result;
				if (!response.IsSuccessStatusCode)
					error = (int)response.StatusCode + " " + response.ReasonPhrase;
			} catch (Exception e) {
				error = (e.InnerException ?? e).Message;
				text = "";
			}
			isDone = true;
		}
	}
}

namespace UnityEngine.UI
{
	public class Text : Component
	{
		public string text = "";
	}
}

namespace UnityEngine.SceneManagement
{
	/// <summary>Present only so that the scripts' using directives resolve.</summary>
	public static class SceneManager
	{
	}
}
