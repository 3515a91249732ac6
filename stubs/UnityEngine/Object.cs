// Part of the engine stand-in: Object, Component, Behaviour, MonoBehaviour and GameObject.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// Imitates the engine's object model: destroyed objects compare equal to null, a component's
	/// name, tag and lookups go through its GameObject, and each new GameObject registers itself in
	/// StandIn's scene list.
	/// </summary>
	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute
	{
	}

	public class Object
	{
		static int lastId;
		[NonSerialized] internal int id = ++lastId;
		[NonSerialized] internal bool destroyed;
		[NonSerialized] string objectName;

		public string name
		{
			get { Component c = this as Component; return c != null ? c.go.name : objectName; }
			set { Component c = this as Component; if (c != null) c.go.name = value; else objectName = value; }
		}

		public int GetInstanceID()
		{
			return id;
		}

		internal virtual Object Copy()
		{
			Object o = (Object)MemberwiseClone();
			o.id = ++lastId;
			o.destroyed = false;
			return o;
		}

		// A destroyed object compares equal to null, as in the engine.
		public static bool operator ==(Object x, Object y)
		{
			if ((object)x == null) return (object)y == null || y.destroyed;
			if ((object)y == null) return x.destroyed;
			return (object)x == (object)y;
		}

		public static bool operator !=(Object x, Object y)
		{
			return !(x == y);
		}

		public static void Destroy(Object obj)
		{
			StandIn.Destroy(obj);
		}

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject g = target is Component ? ((Component)target).go : target as GameObject;
			if (g == null) return;
			while (g.transform.parent != null) g = g.transform.parent.go;
			g.keep = true;
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			return StandIn.Instantiate(original, position, rotation);
		}

		public static Object FindObjectOfType(Type type)
		{
			Object[] all = FindObjectsOfType(type);
			return all.Length > 0 ? all[0] : null;
		}

		public static Object[] FindObjectsOfType(Type type)
		{
			return Find(type, true);
		}

		// Every live object of the type; of active GameObjects only when activeOnly.
		internal static Object[] Find(Type type, bool activeOnly)
		{
			List<Object> found = new List<Object>();
			foreach (GameObject g in StandIn.objects)
			{
				if (activeOnly && !g.isActive) continue;
				if (type.IsInstanceOfType(g)) found.Add(g);
				foreach (Component c in g.components)
					if (type.IsInstanceOfType(c)) found.Add(c);
			}
			return found.ToArray();
		}
	}

	public class Component : Object
	{
		[NonSerialized] internal GameObject go;

		public GameObject gameObject { get { return go; } }
		public Transform transform { get { return go.transform; } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public ParticleEmitter particleEmitter { get { return GetComponent<ParticleEmitter>(); } }
		public string tag { get { return go.tag; } set { go.tag = value; } }

		public T GetComponent<T>() where T : Component
		{
			return go.GetComponent<T>();
		}

		public Component GetComponent(Type type)
		{
			return go.GetComponent(type);
		}

		public T[] GetComponentsInChildren<T>() where T : Component
		{
			return go.GetComponentsInChildren<T>(false);
		}

		public T[] GetComponentsInChildren<T>(bool includeInactive) where T : Component
		{
			return go.GetComponentsInChildren<T>(includeInactive);
		}
	}

	public class Behaviour : Component
	{
		bool on = true;

		/// <summary>
		/// Only a flag in this stub: unlike Unity, changing it sends no OnEnable or OnDisable.
		/// </summary>
		public bool enabled { get { return on; } set { on = value; } }
	}

	// Messages (Awake, Start, Update...) are found by name, see StandIn.Send.
	public class MonoBehaviour : Behaviour
	{
		[NonSerialized] internal bool awoken, started;
	}

	public sealed class GameObject : Object
	{
		[NonSerialized] internal List<Component> components = new List<Component>();
		[NonSerialized] internal bool isActive = true, keep;
		[NonSerialized] Transform t;
		string tagName = "Untagged";

		public GameObject() : this("New Game Object")
		{
		}

		public GameObject(string name)
		{
			this.name = name;
			t = new Transform();
			Add(t);
			StandIn.objects.Add(this);
		}

		public Transform transform { get { return t; } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public int layer { get; set; }
		/// <summary>
		/// Any string is accepted here, unlike Unity, which throws for a tag that is not defined.
		/// </summary>
		public string tag { get { return tagName; } set { tagName = value; } }

		// Unity 3: the object's own flag; activating runs the Awakes that waited for it.
		public bool active
		{
			get { return isActive; }
			set
			{
				isActive = value;
				if (value) StandIn.Wake(new List<Component>(components));
			}
		}

		public void SetActiveRecursively(bool state)
		{
			List<Component> all = new List<Component>();
			Collect(this, state, all);
			if (state) StandIn.Wake(all);
		}

		static void Collect(GameObject g, bool state, List<Component> all)
		{
			g.isActive = state;
			all.AddRange(g.components);
			foreach (Transform c in g.t.children) Collect(c.go, state, all);
		}

		internal void Add(Component c)
		{
			c.go = this;
			components.Add(c);
			if (c is MonoBehaviour) StandIn.behaviours.Add((MonoBehaviour)c);
		}

		public T AddComponent<T>() where T : Component
		{
			T c = (T)Activator.CreateInstance(typeof(T), true);
			Add(c);
			if (isActive) StandIn.Wake(new List<Component>(new Component[] { c }));
			return c;
		}

		public T GetComponent<T>() where T : Component
		{
			return (T)GetComponent(typeof(T));
		}

		public Component GetComponent(Type type)
		{
			foreach (Component c in components)
				if (type.IsInstanceOfType(c)) return c;
			return null;
		}

		public Component[] GetComponents(Type type)
		{
			return components.FindAll(delegate(Component c) { return type.IsInstanceOfType(c); }).ToArray();
		}

		public T[] GetComponentsInChildren<T>() where T : Component
		{
			return GetComponentsInChildren<T>(false);
		}

		public T[] GetComponentsInChildren<T>(bool includeInactive) where T : Component
		{
			List<T> found = new List<T>();
			Gather(this, includeInactive, found);
			return found.ToArray();
		}

		static void Gather<T>(GameObject g, bool includeInactive, List<T> found) where T : Component
		{
			if (includeInactive || g.isActive)
				foreach (Component c in g.components)
					if (c is T) found.Add((T)c);
			foreach (Transform c in g.t.children) Gather(c.go, includeInactive, found);
		}

		public static GameObject FindWithTag(string tag)
		{
			GameObject[] all = FindGameObjectsWithTag(tag);
			return all.Length > 0 ? all[0] : null;
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			return StandIn.objects.FindAll(delegate(GameObject g) { return g.isActive && g.tagName == tag; }).ToArray();
		}
	}
}
