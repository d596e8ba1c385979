// A plain stand-in for the game engine's scripting API, written for this project: objects,
// components, the frame loop and the members that the game's scripts call. It has no renderer,
// no physics engine and no audio; the host program (example/) builds the scenes and steps frames
// through EngineHost.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// Imitates the engine's object model over plain lists: every new GameObject joins
	/// EngineHost.objects, and GameObject, component and search calls walk those lists.
	/// </summary>
	public class Object
	{
		string mName;
		internal bool destroyed;

		public virtual string name { get { return mName; } set { mName = value; } }

		internal virtual bool IsAlive { get { return !destroyed; } }

		public static implicit operator bool(Object o)
		{
			return !ReferenceEquals(o, null) && o.IsAlive;
		}

		public override string ToString()
		{
			return name;
		}

		public static void Destroy(Object obj)
		{
			GameObject go = obj as GameObject;
			if (go != null)
			{
				EngineHost.DestroyObject(go);
				return;
			}
			Component c = obj as Component;
			if (c != null && c.gameObject != null)
			{
				// In this stub a destroyed component leaves the list at once, while Unity removes
				// it only at the end of the current frame.
				c.gameObject.components.Remove(c);
				c.destroyed = true;
				EngineHost.StopCoroutines(c, null);
			}
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			// Only a GameObject can be cloned here, and a component throws InvalidCastException;
			// Unity also clones components.
			GameObject copy = CloneTree((GameObject)original, null);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}

		static GameObject CloneTree(GameObject src, Transform parent)
		{
			GameObject go = new GameObject(parent == null ? src.name + "(Clone)" : src.name);
			go.tag = src.tag;
			go.active = src.active;
			if (parent != null)
				go.transform.SetParentLocal(parent);
			go.transform.localPosition = src.transform.localPosition;
			go.transform.localRotation = src.transform.localRotation;
			go.transform.localScale = src.transform.localScale;
			foreach (Component c in src.components)
			{
				if (c is Transform)
					continue;
				// Copies are shallow, so reference fields still point at the original's objects,
				// while Unity remaps references inside the cloned hierarchy; Awake is not called
				// within Instantiate here.
				Component copy = (Component)c.MemberwiseClone();
				copy.gameObject = go;
				MonoBehaviour mb = copy as MonoBehaviour;
				if (mb != null)
				{
					mb.awoken = false;
					mb.started = false;
				}
				go.components.Add(copy);
			}
			foreach (Transform child in src.transform.children.ToArray())
				CloneTree(child.gameObject, go.transform);
			return go;
		}

		public static T[] FindObjectsOfType<T>() where T : Component
		{
			List<T> found = new List<T>();
			foreach (GameObject go in EngineHost.objects)
				if (go.activeInHierarchy)
					foreach (Component c in go.components)
						if (c is T)
							found.Add((T)c);
			return found.ToArray();
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		internal override bool IsAlive { get { return !destroyed && gameObject; } }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }

		public bool CompareTag(string tag) { return gameObject.tag == tag; }
		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
		public Component GetComponent(Type type) { return gameObject.GetComponent(type); }
		public T[] GetComponents<T>() { return gameObject.GetComponents<T>(); }
	}

	public class Behaviour : Component
	{
		bool mEnabled = true;

		public bool enabled
		{
			get { return mEnabled; }
			set
			{
				bool was = mEnabled;
				mEnabled = value;
				MonoBehaviour mb = this as MonoBehaviour;
				// Enabling calls OnEnable, but disabling never calls OnDisable here, unlike Unity.
				if (value && !was && mb != null && mb.awoken && gameObject.activeInHierarchy)
					EngineHost.Call(mb, "OnEnable");
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken;
		internal bool started;

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			return EngineHost.StartCoroutine(this, routine, null);
		}

		public Coroutine StartCoroutine(string methodName)
		{
			MethodInfo m = EngineHost.FindMethod(GetType(), methodName);
			return EngineHost.StartCoroutine(this, (IEnumerator)m.Invoke(this, null), methodName);
		}

		public void StopCoroutine(string methodName)
		{
			EngineHost.StopCoroutines(this, methodName);
		}

		public void StopAllCoroutines()
		{
			EngineHost.StopCoroutines(this, null);
		}

		public static void print(object message)
		{
			Debug.Log(message);
		}
	}

	public sealed class GameObject : Object
	{
		public string tag = "Untagged";
		internal bool active = true;
		internal List<Component> components = new List<Component>();
		public Transform transform;

		public GameObject() : this("New Game Object") { }

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform();
			transform.gameObject = this;
			components.Add(transform);
			EngineHost.objects.Add(this);
		}

		public bool activeSelf { get { return active; } }

		public bool activeInHierarchy
		{
			get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			if (active == value)
				return;
			bool was = activeInHierarchy;
			active = value;
			if (!was && activeInHierarchy)
				EngineHost.Activated(this);
			else if (was && !activeInHierarchy)
				EngineHost.Deactivated(this);
		}

		public bool CompareTag(string tag) { return this.tag == tag; }

		public T GetComponent<T>()
		{
			foreach (Component c in components)
				if (c is T)
					return (T)(object)c;
			return default(T);
		}

		public Component GetComponent(Type type)
		{
			foreach (Component c in components)
				if (type.IsInstanceOfType(c))
					return c;
			return null;
		}

		public T[] GetComponents<T>()
		{
			List<T> found = new List<T>();
			foreach (Component c in components)
				if (c is T)
					found.Add((T)(object)c);
			return found.ToArray();
		}

		public T AddComponent<T>() where T : Component, new()
		{
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		/// <summary>
		/// Finds an active object by name; inactive and destroyed objects are skipped.
		/// </summary>
		public static GameObject Find(string name)
		{
			foreach (GameObject go in EngineHost.objects)
				if (go.name == name && go.activeInHierarchy)
					return go;
			return null;
		}

		/// <summary>
		/// Calls the method on every script of this object that has it, enabled or not, with the
		/// value when the method takes one.
		/// </summary>
		public void SendMessage(string methodName, object value)
		{
			foreach (Component c in components.ToArray())
			{
				MethodInfo m = EngineHost.FindMethod(c.GetType(), methodName);
				if (m != null)
					EngineHost.Invoke(c, m, m.GetParameters().Length == 0 ? null : new object[] { value });
			}
		}
	}

	public sealed class Coroutine
	{
		internal MonoBehaviour owner;
		internal string name;
		internal IEnumerator routine;
		internal double resumeAt;
		internal int yieldFrame;
		internal Coroutine waitFor;
		internal bool done;
	}

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class SerializeField : Attribute { }

	[AttributeUsage(AttributeTargets.Class)]
	public class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName) { }
	}
}
