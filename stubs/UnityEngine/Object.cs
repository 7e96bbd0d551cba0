// Stand-in for the Unity engine (not Unity itself): objects, components, transforms, prefabs and
// Instantiate/Destroy.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }

		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			var map = new Dictionary<object, object> ();
			GameObject clone = source.CloneTree (null, map);
			foreach (var pair in map)
				if (pair.Value is Component c && !(c is Transform))
					c.CopyFieldsFrom ((Component)pair.Key, map);
			clone.name = source.name + "(Clone)";
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			clone.Awaken ();
			return original is GameObject ? clone : (Object)map [original];
		}

		public static void Destroy (Object obj) { Destroy (obj, 0); }

		public static void Destroy (Object obj, float t)
		{
			if (obj != null)
				Engine.destroys.Add (new KeyValuePair<float, Object> (Time.time + t, obj));
		}

		public static Object FindObjectOfType (Type type)
		{
			foreach (GameObject go in Engine.Live ())
				foreach (Component c in go.components)
					if (type.IsInstanceOfType (c))
						return c;
			return null;
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component> ();
		internal bool prefab, destroyed;
		bool active = true;
		public string tag = "Untagged";

		public GameObject (string name) : this (name, false) { }

		internal GameObject (string name, bool prefab)
		{
			this.name = name;
			this.prefab = prefab;
			Engine.objects.Add (this);
			components.Add (new Transform ());
			components [0].gameObject = this;
		}

		public GameObject gameObject { get { return this; } }
		public Transform transform { get { return (Transform)components [0]; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		internal bool inScene { get { return !destroyed && !transform.root.gameObject.prefab; } }

		/// <summary>
		/// Only sets the flag. Unity also calls OnEnable or OnDisable on the object's scripts.
		/// </summary>
		public void SetActive (bool value) { active = value; }

		public T AddComponent<T> () where T : Component, new()
		{
			T c = new T ();
			c.gameObject = this;
			components.Add (c);
			// Awake runs here even when the object is inactive, while Unity defers it until the
			// object is first activated.
			if (inScene)
				Engine.Send (c, "Awake");
			return c;
		}

		public T GetComponent<T> () where T : class
		{
			foreach (Component c in components)
				if (c is T t)
					return t;
			return null;
		}

		public T[] GetComponents<T> () where T : class
		{
			return components.FindAll (c => c is T).ConvertAll (c => c as T).ToArray ();
		}

		public T GetComponentInChildren<T> () where T : class
		{
			// Inactive children are searched too, whereas Unity's default overload skips them.
			T found = GetComponent<T> ();
			foreach (Transform child in transform.children)
				if (found == null)
					found = child.gameObject.GetComponentInChildren<T> ();
			return found;
		}

		public T GetComponentInParent<T> () where T : class
		{
			return GetComponent<T> () ?? (transform.parent == null ? null : transform.parent.gameObject.GetComponentInParent<T> ());
		}

		public static GameObject Find (string name)
		{
			foreach (GameObject go in Engine.Live ())
				if (go.name == name)
					return go;
			return null;
		}

		public static GameObject FindGameObjectWithTag (string tag)
		{
			GameObject[] all = FindGameObjectsWithTag (tag);
			return all.Length > 0 ? all [0] : null;
		}

		public static GameObject[] FindGameObjectsWithTag (string tag)
		{
			return Engine.Live ().FindAll (go => go.tag == tag).ToArray ();
		}

		internal GameObject CloneTree (Transform parent, Dictionary<object, object> map)
		{
			var clone = new GameObject (name, false) { tag = tag, active = active };
			map [this] = clone;
			map [transform] = clone.transform;
			clone.transform.parent = parent;
			clone.transform.localPosition = transform.localPosition;
			clone.transform.localRotation = transform.localRotation;
			for (int i = 1; i < components.Count; i++) {
				var c = (Component)Activator.CreateInstance (components [i].GetType ());
				c.gameObject = clone;
				clone.components.Add (c);
				map [components [i]] = c;
			}
			foreach (Transform child in transform.children.ToArray ())
				child.gameObject.CloneTree (clone.transform, map);
			return clone;
		}

		internal void Awaken ()
		{
			foreach (Component c in components.ToArray ())
				Engine.Send (c, "Awake");
			foreach (Transform child in transform.children.ToArray ())
				child.gameObject.Awaken ();
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public T GetComponent<T> () where T : class { return gameObject.GetComponent<T> (); }
		public T GetComponentInChildren<T> () where T : class { return gameObject.GetComponentInChildren<T> (); }
		public T GetComponentInParent<T> () where T : class { return gameObject.GetComponentInParent<T> (); }

		/// <summary>Copies the fields of the original, pointing references into its hierarchy at the clone's parts.</summary>
		internal void CopyFieldsFrom (Component original, Dictionary<object, object> map)
		{
			// Copies every instance field, private ones included, while Unity's Instantiate copies
			// only serialized fields and leaves the rest at their defaults.
			for (Type t = GetType (); t != typeof(Component); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					object value = f.GetValue (original);
					if (value is Array array && f.FieldType.GetElementType ().IsSubclassOf (typeof(Object))) {
						var copy = (Array)array.Clone ();
						for (int i = 0; i < copy.Length; i++)
							if (copy.GetValue (i) != null && map.TryGetValue (copy.GetValue (i), out object mapped))
								copy.SetValue (mapped, i);
						value = copy;
					} else if (value != null && map.TryGetValue (value, out object mapped)) {
						value = mapped;
					} else if (value is ICloneable cloneable && !(value is string)) {
						value = cloneable.Clone ();
					}
					f.SetValue (this, value);
				}
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public void Invoke (string methodName, float time) { InvokeRepeating (methodName, time, -1); }

		public void InvokeRepeating (string methodName, float time, float repeatRate)
		{
			Engine.invokes.Add (new Engine.Invocation { target = this, method = methodName, due = Time.time + time, repeat = repeatRate });
		}

		public void CancelInvoke (string methodName)
		{
			Engine.invokes.RemoveAll (i => i.target == this && i.method == methodName);
		}

		public Coroutine StartCoroutine (System.Collections.IEnumerator routine)
		{
			var co = new Coroutine { routine = routine, owner = this };
			Engine.Step (co);
			return co;
		}
	}

	public class Coroutine
	{
		internal System.Collections.IEnumerator routine;
		internal MonoBehaviour owner;
	}

	public class Transform : Component
	{
		Transform _parent;
		internal readonly List<Transform> children = new List<Transform> ();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;

		public Transform root { get { return _parent == null ? this : _parent.root; } }

		public Transform parent {
			get { return _parent; }
			set {
				Vector3 p = position;
				Quaternion r = rotation;
				if (_parent != null)
					_parent.children.Remove (this);
				_parent = value;
				if (value != null)
					value.children.Add (this);
				position = p;
				rotation = r;
			}
		}

		public Vector3 position {
			get { return _parent == null ? localPosition : _parent.position + _parent.rotation * localPosition; }
			set { localPosition = _parent == null ? value : Quaternion.Inverse (_parent.rotation) * (value - _parent.position); }
		}

		public Quaternion rotation {
			get { return _parent == null ? localRotation : _parent.rotation * localRotation; }
			set { localRotation = _parent == null ? value : Quaternion.Inverse (_parent.rotation) * value; }
		}

		public Vector3 forward { get { return rotation * Vector3.forward; } }

		public void Translate (float x, float y, float z) { position = position + rotation * new Vector3 (x, y, z); }

		public void Rotate (float x, float y, float z) { localRotation = localRotation * Quaternion.Euler (x, y, z); }

		public void LookAt (Vector3 worldPosition) { rotation = Quaternion.LookRotation (worldPosition - position); }

		public Vector3 InverseTransformPoint (Vector3 point) { return Quaternion.Inverse (rotation) * (point - position); }
	}

	[AttributeUsage (AttributeTargets.Field)]
	public class HideInInspector : Attribute
	{
	}
}
