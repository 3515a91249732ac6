// Part of the engine stand-in: static engine services (application, screen, input, time, prefs, logging) and enums.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	/// <summary>
	/// Static engine services read the host state kept in StandIn: screen size, the input of the
	/// current Step, frame time, platform, and quit or URL requests.
	/// </summary>
	public static class Application
	{
		internal static int level;

		public static bool isEditor { get { return StandIn.isEditor; } }
		/// <summary>
		/// Always true here; Unity reports false in edit mode.
		/// </summary>
		public static bool isPlaying { get { return true; } }
		public static SystemLanguage systemLanguage { get { return StandIn.systemLanguage; } }
		public static RuntimePlatform platform { get { return StandIn.platform; } }
		public static int loadedLevel { get { return level; } }

		public static void Quit()
		{
			StandIn.quit = true;
			StandIn.SendAll("OnApplicationQuit", null);
		}

		public static void LoadLevel(int index)
		{
			StandIn.LoadLevel(index);
		}

		public static void OpenURL(string url)
		{
			StandIn.url = url;
		}

		public static void LoadLevel(string name)
		{
			foreach (KeyValuePair<int, KeyValuePair<string, Action>> s in StandIn.scenes)
				if (s.Value.Key == name)
				{
					StandIn.LoadLevel(s.Key);
					return;
				}
			Debug.Log("Level '" + name + "' couldn't be loaded");
		}
	}

	public static class Screen
	{
		public static int width { get { return StandIn.width; } }
		public static int height { get { return StandIn.height; } }
		public static ScreenOrientation orientation { get; set; }
	}

	public static class Input
	{
		public static Touch[] touches { get { return (Touch[])StandIn.touches.Clone(); } }
		public static Vector3 mousePosition { get { return StandIn.mouse; } }
		public static Vector3 acceleration { get { return StandIn.acceleration; } }

		// The device is held as the screen is turned.
		public static DeviceOrientation deviceOrientation
		{
			get { return Screen.orientation > ScreenOrientation.LandscapeRight ? DeviceOrientation.Unknown : (DeviceOrientation)Screen.orientation; }
		}

		/// <summary>
		/// Only the left button (0) is imitated: buttons 1 and 2 always give false here, unlike
		/// Unity.
		/// </summary>
		public static bool GetMouseButtonDown(int button) { return button == 0 && StandIn.mouseDown; }
		public static bool GetMouseButton(int button) { return button == 0 && StandIn.mouseHeld; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && StandIn.mouseUp; }
		public static bool GetKeyDown(KeyCode key) { return StandIn.keys.Contains(key); }
	}

	public struct Touch
	{
		int id;
		TouchPhase ph;
		Vector2 pos;

		public Touch(int fingerId, TouchPhase phase, Vector2 position)
		{
			id = fingerId;
			ph = phase;
			pos = position;
		}

		public int fingerId { get { return id; } }
		public TouchPhase phase { get { return ph; } }
		public Vector2 position { get { return pos; } }
	}

	public static class Time
	{
		internal static float delta, now, real, scale = 1;
		internal static int frames;
		internal static bool inFixed;

		public static float deltaTime { get { return inFixed ? fixedDeltaTime : delta; } }
		/// <summary>
		/// Fixed at 0.02 with no setter, while Unity lets the game change the fixed timestep.
		/// </summary>
		public static float fixedDeltaTime { get { return 0.02f; } }
		public static float realtimeSinceStartup { get { return real; } }
		public static float time { get { return now; } }
		public static int frameCount { get { return frames; } }
		public static float timeScale { get { return scale; } set { scale = value; } }
	}

	// Kept in memory for the run.
	public static class PlayerPrefs
	{
		internal static Dictionary<string, object> values = new Dictionary<string, object>();

		static T Get<T>(string key, T defaultValue)
		{
			object v;
			return values.TryGetValue(key, out v) && v is T ? (T)v : defaultValue;
		}

		public static int GetInt(string key, int defaultValue) { return Get(key, defaultValue); }
		public static int GetInt(string key) { return Get(key, 0); }
		public static float GetFloat(string key, float defaultValue) { return Get(key, defaultValue); }
		public static string GetString(string key, string defaultValue) { return Get(key, defaultValue); }
		public static string GetString(string key) { return Get(key, ""); }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static void SetFloat(string key, float value) { values[key] = value; }
		public static void SetString(string key, string value) { values[key] = value; }
		public static bool HasKey(string key) { return values.ContainsKey(key); }
		public static void DeleteKey(string key) { values.Remove(key); }
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}

	public static class Gizmos
	{
		public static Color color { get; set; }
		public static void DrawLine(Vector3 from, Vector3 to) { }
		public static void DrawRay(Vector3 from, Vector3 direction) { }
		public static void DrawSphere(Vector3 center, float radius) { }
		public static void DrawWireSphere(Vector3 center, float radius) { }
	}

	public static class RenderSettings
	{
		public static bool fog { get; set; }
	}

	public static class Handheld
	{
		public static bool PlayFullScreenMovie(string path, Color bgColor, FullScreenMovieControlMode controlMode, FullScreenMovieScalingMode scalingMode)
		{
			Debug.Log("PlayFullScreenMovie " + path);
			return true;
		}
	}

	public static class AudioListener
	{
		static float v = 1;

		public static float volume { get { return v; } set { v = value; } }
	}

	public static class Resources
	{
		// A TextAsset from Resources/<path>.txt beside the program, or null.
		public static Object Load(string path)
		{
			string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".txt");
			if (!File.Exists(file)) return null;
			TextAsset t = new TextAsset();
			t.name = Path.GetFileName(path);
			t.content = File.ReadAllText(file);
			return t;
		}

		// Every loaded object of the type, active or not.
		public static Object[] FindObjectsOfTypeAll(Type type)
		{
			return Object.Find(type, false);
		}
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
	public enum DeviceOrientation { Unknown, Portrait, PortraitUpsideDown, LandscapeLeft, LandscapeRight, FaceUp, FaceDown }
	public enum ScreenOrientation { Unknown, Portrait, PortraitUpsideDown, LandscapeLeft, LandscapeRight, AutoRotation }
	public enum CameraClearFlags { Skybox = 1, SolidColor = 2, Depth = 3, Nothing = 4 }
	public enum FullScreenMovieControlMode { Full, Minimal, CancelOnInput, Hidden }
	public enum FullScreenMovieScalingMode { None, AspectFit, AspectFill, Fill }
	public enum KeyCode { None = 0, Backspace = 8, Return = 13, Escape = 27, Space = 32, Menu = 319 }

	public enum RuntimePlatform
	{
		OSXEditor, OSXPlayer, WindowsPlayer, OSXWebPlayer, OSXDashboardPlayer, WindowsWebPlayer, WiiPlayer,
		WindowsEditor, IPhonePlayer, PS3, XBOX360, Android, NaCl, LinuxPlayer, FlashPlayer = 15
	}

	public enum SystemLanguage
	{
		Afrikaans, Arabic, Basque, Belarusian, Bulgarian, Catalan, Chinese, Czech, Danish, Dutch, English, Estonian,
		Faroese, Finnish, French, German, Greek, Hebrew, Hungarian, Icelandic, Indonesian, Italian, Japanese, Korean,
		Latvian, Lithuanian, Norwegian, Polish, Portuguese, Romanian, Russian, SerboCroatian, Slovak, Slovenian,
		Spanish, Swedish, Thai, Turkish, Ukrainian, Vietnamese, Unknown
	}
}
