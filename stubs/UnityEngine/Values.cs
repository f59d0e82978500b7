// Stand-in for Unity's static services: Time, PlayerPrefs (in memory), Screen, Input, Application,
// AudioListener, Handheld, Debug, and the enums with Unity's numbers.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum RuntimePlatform { WindowsEditor = 7, Android = 11 }
	public enum ScreenOrientation { LandscapeLeft = 3 }
	public enum KeyCode { Escape = 27 }
	public static class SleepTimeout { public const int NeverSleep = -1; }

	public static class Time
	{
		public static float timeScale = 1;
		public static float fixedDeltaTime = Engine.Step;
		public static float deltaTime { get; internal set; }
		public static float time => (float)Engine.now;
	}

	public static class PlayerPrefs
	{
		internal static readonly SortedDictionary<string, object> store = new SortedDictionary<string, object>();
		public static int GetInt(string key) => store.TryGetValue(key, out var v) && v is int i ? i : 0;
		public static void SetInt(string key, int value) => store[key] = value;
		public static float GetFloat(string key) => store.TryGetValue(key, out var v) && v is float f ? f : 0;
		public static void SetFloat(string key, float value) => store[key] = value;
		public static string GetString(string key) => store.TryGetValue(key, out var v) && v is string s ? s : "";
		public static void SetString(string key, string value) => store[key] = value;
		public static void DeleteAll() => store.Clear();
	}

	public static class Screen
	{
		public static int width { get; internal set; } = 1280;
		public static int height { get; internal set; } = 720;
		public static int sleepTimeout;
		public static ScreenOrientation orientation;
	}

	// The player sets the device's tilt; no keyboard or axes exist on the device.
	public static class Input
	{
		public static Vector3 acceleration { get; internal set; }
		public static float GetAxis(string axisName) => 0;
		public static bool GetKey(string name) => false;
		public static bool GetKeyDown(KeyCode key) => false;
	}

	public static class Application
	{
		/// <summary>
		/// Always Android here, while Unity reports the platform actually running.
		/// </summary>
		public static RuntimePlatform platform => RuntimePlatform.Android;

		// Takes effect at the end of the frame; an unknown scene changes nothing.
		public static void LoadLevel(string name)
		{
			if (Engine.Scenes.ContainsKey(name)) Engine.pendingLevel = name;
			else Debug.Log($"Level '{name}' (-1) couldn't be loaded because it has not been added to the build settings.");
		}

		/// <summary>
		/// Only logs the URL, while Unity opens it.
		/// </summary>
		public static void OpenURL(string url) => Debug.Log("OpenURL: " + url);
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}

	public static class Handheld
	{
		/// <summary>
		/// Only logs, while Unity vibrates the device.
		/// </summary>
		public static void Vibrate() => Debug.Log("Handheld.Vibrate");
	}

	public static class Debug
	{
		public static void Log(object message) => Engine.Output(message?.ToString() ?? "Null");
	}
}
