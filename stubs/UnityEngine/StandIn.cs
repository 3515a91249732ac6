// Part of the engine stand-in: the host's side (frames, input, scenes, reset) and the engine's scene machinery.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
	/// <summary>
	/// Drives the imitation engine from the host. Test code sets input, screen and scenes, then
	/// calls Step to run one frame of messages, and destroys and level loads wait until the frame
	/// ends. Object.Destroy, Instantiate and Application.LoadLevel forward here. Reset or Relaunch
	/// clears the shared scene, time and input state between runs.
	/// </summary>
	public static class StandIn
	{
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		internal static Dictionary<int, KeyValuePair<string, Action>> scenes = new Dictionary<int, KeyValuePair<string, Action>>();
		static List<Object> doomed = new List<Object>();
		static Dictionary<Type, Dictionary<string, MethodInfo>> messages = new Dictionary<Type, Dictionary<string, MethodInfo>>();
		static bool inStep;
		static int pendingLevel = -1;
		static double fixedTime;

		internal static int width = 480, height = 320;
		internal static string url;
		internal static bool quit, mouseHeld, mouseNext, mouseDown, mouseUp;
		internal static Vector3 mouse;
		internal static Touch[] touches = new Touch[0], nextTouches = new Touch[0];
		internal static List<KeyCode> keys = new List<KeyCode>(), nextKeys = new List<KeyCode>();
		static RuntimePlatform plat = RuntimePlatform.IPhonePlayer;
		static SystemLanguage lang = SystemLanguage.English;
		static bool editor;
		static Vector3 accel;

		public static RuntimePlatform platform { get { return plat; } set { plat = value; } }
		public static SystemLanguage systemLanguage { get { return lang; } set { lang = value; } }
		public static bool isEditor { get { return editor; } set { editor = value; } }
		public static Vector3 acceleration { get { return accel; } set { accel = value; } }
		public static bool quitRequested { get { return quit; } }
		// The last URL the game asked to open.
		public static string openedURL { get { return url; } }

		public static void SetScreen(int width, int height)
		{
			StandIn.width = width;
			StandIn.height = height;
		}

		// Key downs, touches and mouse edges take effect during the next Step only.
		public static void PressKey(KeyCode key)
		{
			nextKeys.Add(key);
		}

		public static void SetTouches(params Touch[] touches)
		{
			nextTouches = touches;
		}

		public static void SetMouse(Vector3 position, bool pressed)
		{
			mouse = position;
			mouseNext = pressed;
		}

		public static void RegisterScene(int index, string name, Action build)
		{
			scenes[index] = new KeyValuePair<string, Action>(name, build);
		}

		public static void Reset()
		{
			foreach (GameObject g in objects.ToArray())
				if (!g.destroyed && g.transform.parent == null) Kill(g);
			foreach (GameObject g in objects)
			{
				g.destroyed = true;
				foreach (Component c in g.components) c.destroyed = true;
			}
			objects.Clear();
			behaviours.Clear();
			doomed.Clear();
			scenes.Clear();
			PlayerPrefs.values.Clear();
			url = null;
			inStep = quit = editor = mouseHeld = mouseNext = mouseDown = mouseUp = false;
			pendingLevel = -1;
			fixedTime = 0;
			Time.delta = Time.now = Time.real = 0;
			Time.scale = 1;
			Time.frames = 0;
			touches = nextTouches = new Touch[0];
			keys.Clear();
			nextKeys.Clear();
			mouse = accel = Vector3.zero;
			AudioListener.volume = 1;
			RenderSettings.fog = false;
			width = 480;
			height = 320;
			Screen.orientation = ScreenOrientation.Unknown;
			plat = RuntimePlatform.IPhonePlayer;
			lang = SystemLanguage.English;
			Application.level = 0;
			// A fixed seed makes every run repeat the same numbers, unlike Unity, whose Random is
			// seeded differently on each launch.
			Random.rnd = new System.Random(0);
		}

		// A new launch on the same device: everything is reset but what PlayerPrefs keeps.
		public static void Relaunch()
		{
			Dictionary<string, object> kept = new Dictionary<string, object>(PlayerPrefs.values);
			Reset();
			foreach (KeyValuePair<string, object> p in kept)
				PlayerPrefs.values[p.Key] = p.Value;
		}

		// One frame: destroys made between frames, Starts, FixedUpdates per 0.02 s of scaled time, Update, LateUpdate, then destroys and a level load.
		public static void Step(float seconds)
		{
			inStep = true;
			Time.real += seconds;
			Time.delta = seconds * Time.scale;
			Time.now += Time.delta;
			Time.frames++;
			touches = nextTouches;
			nextTouches = new Touch[0];
			mouseDown = mouseNext && !mouseHeld;
			mouseUp = !mouseNext && mouseHeld;
			mouseHeld = mouseNext;
			keys = nextKeys;
			nextKeys = new List<KeyCode>();
			Flush();

			foreach (MonoBehaviour m in behaviours.ToArray())
				if (!m.destroyed && m.awoken && !m.started && m.enabled && m.go.isActive)
				{
					m.started = true;
					Send(m, "Start", null);
				}
			Time.inFixed = true;
			// Each 0.02 s tick covered runs a FixedUpdate without limit, so Step(1) runs 50 of
			// them. Unity caps this catch-up at Time.maximumDeltaTime.
			for (fixedTime += Time.delta; fixedTime >= Time.fixedDeltaTime - 1e-6; fixedTime -= Time.fixedDeltaTime)
				Phase("FixedUpdate");
			Time.inFixed = false;
			Phase("Update");
			Phase("LateUpdate");

			touches = new Touch[0];
			mouseDown = mouseUp = false;
			keys.Clear();
			Flush();
			inStep = false;
			if (pendingLevel >= 0)
			{
				int level = pendingLevel;
				pendingLevel = -1;
				Load(level);
			}
		}

		static void Phase(string message)
		{
			foreach (MonoBehaviour m in behaviours.ToArray())
				if (!m.destroyed && m.started && m.enabled && m.go.isActive) Send(m, message, null);
		}

		internal static void SendAll(string message, object arg)
		{
			foreach (MonoBehaviour m in behaviours.ToArray())
				if (!m.destroyed && m.go.isActive) Send(m, message, arg);
		}

		// Messages are found by name, private ones and base-class ones too; the most derived one runs.
		internal static void Send(MonoBehaviour m, string message, object arg)
		{
			Dictionary<string, MethodInfo> known;
			if (!messages.TryGetValue(m.GetType(), out known)) messages[m.GetType()] = known = new Dictionary<string, MethodInfo>();
			MethodInfo method;
			if (!known.TryGetValue(message, out method))
			{
				for (Type t = m.GetType(); method == null && t != typeof(MonoBehaviour); t = t.BaseType)
					foreach (MethodInfo mi in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (mi.Name == message && mi.GetParameters().Length <= (arg == null ? 0 : 1)) method = mi;
				known[message] = method;
			}
			if (method == null) return;
			try
			{
				method.Invoke(m, method.GetParameters().Length == 0 ? null : new object[] { arg });
			}
			catch (TargetInvocationException e)
			{
				// As the engine does: the error is logged and the frame goes on.
				Console.Error.WriteLine(e.InnerException);
			}
		}

		// Runs, in creation order, the Awakes still waiting among these components of active objects.
		internal static void Wake(List<Component> list)
		{
			list.Sort(delegate(Component a, Component b) { return a.id.CompareTo(b.id); });
			foreach (Component c in list)
			{
				MonoBehaviour m = c as MonoBehaviour;
				if (m != null && !m.awoken && !m.destroyed && m.go.isActive)
				{
					m.awoken = true;
					Send(m, "Awake", null);
				}
			}
		}

		internal static void Destroy(Object obj)
		{
			// A Transform is dropped silently here, whereas Unity logs an error for destroying a
			// Transform.
			if ((object)obj != null && !(obj is Transform)) doomed.Add(obj);
		}

		static void Flush()
		{
			while (doomed.Count > 0)
			{
				Object o = doomed[0];
				doomed.RemoveAt(0);
				Kill(o);
			}
		}

		static void Kill(Object o)
		{
			if (o.destroyed) return;
			GameObject g = o as GameObject;
			Component c = o as Component;
			if (g != null)
			{
				foreach (Transform child in g.transform.children.ToArray()) Kill(child.go);
				foreach (Component k in g.components.ToArray()) Kill(k);
				if (g.transform.p != null) g.transform.p.children.Remove(g.transform);
				objects.Remove(g);
			}
			else if (c != null)
			{
				MonoBehaviour m = c as MonoBehaviour;
				if (m != null && m.awoken) Send(m, "OnDestroy", null);
				if (m != null) behaviours.Remove(m);
				c.go.components.Remove(c);
			}
			o.destroyed = true;
		}

		internal static void LoadLevel(int index)
		{
			if (inStep) pendingLevel = index;
			else Load(index);
		}

		static void Load(int index)
		{
			Flush();
			foreach (GameObject g in objects.ToArray())
				if (!g.destroyed && g.transform.parent == null && !g.keep) Kill(g);
			Application.level = index;
			KeyValuePair<string, Action> scene;
			// An index with no registered scene still empties the scene, sets the level and sends
			// OnLevelWasLoaded. Unity instead logs an error and loads nothing.
			if (scenes.TryGetValue(index, out scene)) scene.Value();
			SendAll("OnLevelWasLoaded", index);
		}

		// Clones the whole hierarchy with the engine's serialization rules; references inside it point at the clones.
		internal static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			Component oc = original as Component;
			GameObject og = oc != null ? oc.go : original as GameObject;
			if (og == null)
			{
				Object copy = original.Copy();
				copy.name = original.name + "(Clone)";
				return copy;
			}
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			List<GameObject> made = new List<GameObject>(), sources = new List<GameObject>();
			GameObject root = CloneTree(og, null, map, made, sources);
			foreach (KeyValuePair<Object, Object> pair in map)
				if (pair.Key is Component && !(pair.Key is Transform)) CopyFields(pair.Key, pair.Value, map);
			root.name = og.name + "(Clone)";
			root.transform.lp = position;
			root.transform.lr = rotation;
			List<Component> wake = new List<Component>();
			for (int i = 0; i < made.Count; i++)
			{
				made[i].isActive = sources[i].isActive;
				wake.AddRange(made[i].components);
			}
			Wake(wake);
			return oc != null ? map[oc] : root;
		}

		static GameObject CloneTree(GameObject s, Transform parent, Dictionary<Object, Object> map, List<GameObject> made, List<GameObject> sources)
		{
			GameObject g = new GameObject(s.name);
			g.isActive = false;
			g.layer = s.layer;
			g.tag = s.tag;
			Transform t = g.transform;
			t.lp = s.transform.lp;
			t.lr = s.transform.lr;
			t.ls = s.transform.ls;
			t.p = parent;
			if (parent != null) parent.children.Add(t);
			map[s] = g;
			map[s.transform] = t;
			made.Add(g);
			sources.Add(s);
			foreach (Component c in s.components)
				if (!(c is Transform))
				{
					Component n = (Component)Activator.CreateInstance(c.GetType(), true);
					g.Add(n);
					map[c] = n;
				}
			foreach (Transform child in s.transform.children) CloneTree(child.go, t, map, made, sources);
			return g;
		}

		// Game fields are copied when public or [SerializeField]; the stand-in's own component state always.
		static void CopyFields(object source, object target, Dictionary<Object, Object> map)
		{
			for (Type t = source.GetType(); t != null; t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (f.IsDefined(typeof(NonSerializedAttribute), false) || f.IsInitOnly) continue;
					if (t.Namespace != "UnityEngine" && !f.IsPublic && !f.IsDefined(typeof(SerializeField), false)) continue;
					object v;
					if (CopyValue(f.GetValue(source), f.FieldType, map, out v)) f.SetValue(target, v);
				}
		}

		// False when the type is not serialized (delegates, dictionaries, interfaces...).
		static bool CopyValue(object v, Type t, Dictionary<Object, Object> map, out object result)
		{
			result = v;
			if (typeof(Delegate).IsAssignableFrom(t)) return false;
			if (t.IsPrimitive || t.IsEnum || t == typeof(string) || t.IsValueType && t.Namespace == "UnityEngine") return true;
			if (typeof(Object).IsAssignableFrom(t))
			{
				Object o;
				if (v != null && map.TryGetValue((Object)v, out o)) result = o;
				return true;
			}
			Type e = t.IsArray ? t.GetElementType() : t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>) ? t.GetGenericArguments()[0] : null;
			object x;
			if (e != null)
			{
				if (!CopyValue(null, e, map, out x)) return false;
				if (v == null) return true;
				IList from = (IList)v;
				IList to = t.IsArray ? (IList)Array.CreateInstance(e, from.Count) : (IList)Activator.CreateInstance(t);
				for (int i = 0; i < from.Count; i++)
				{
					CopyValue(from[i], e, map, out x);
					if (t.IsArray) to[i] = x;
					else to.Add(x);
				}
				result = to;
				return true;
			}
			if (!t.IsDefined(typeof(SerializableAttribute), false) || t.IsAbstract || t.Assembly == typeof(object).Assembly) return false;
			if (v == null) return true;
			Type vt = v.GetType();
			bool ctor = vt.IsValueType || vt.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null;
			result = ctor ? Activator.CreateInstance(vt, true) : RuntimeHelpers.GetUninitializedObject(vt);
			CopyFields(v, result, map);
			return true;
		}
	}
}
