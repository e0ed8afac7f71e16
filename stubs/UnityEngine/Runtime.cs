// Stand-in for the Unity engine, not Unity's code: time, input, GUI, scenes, resources, settings,
// logging and saved preferences, with only the members that the game's scripts and the host use.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		// The frame's time, scaled by timeScale.
		public static float deltaTime { get; internal set; }

		public static float unscaledDeltaTime { get; internal set; }

		/// <summary>
		/// Read-only here and fixed at 0.02, which is Unity's default; in Unity it can also be set.
		/// </summary>
		public static float fixedDeltaTime { get; } = 0.02f;

		public static float timeScale { get; set; } = 1;
	}

	public enum KeyCode { Escape = 27 }

	// Set by the host: a name it never set reads 0 or false. What is pressed lasts one frame.
	public static class Input
	{
		static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		static readonly HashSet<string> held = new HashSet<string>(), down = new HashSet<string>();
		static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
		static Vector2? click;

		public static Vector3 acceleration { get; set; }

		public static float GetAxis(string axisName) => axisName != null && axes.TryGetValue(axisName, out float v) ? v : 0;

		public static bool GetButton(string buttonName) => held.Contains(buttonName);

		public static bool GetButtonDown(string buttonName) => down.Contains(buttonName);

		public static bool GetKeyDown(KeyCode key) => keys.Contains(key);

		public static void SetAxis(string axisName, float value) => axes[axisName] = value;

		public static void SetButton(string buttonName, bool isHeld)
		{
			if (isHeld && held.Add(buttonName)) {
				down.Add(buttonName);
			}
			if (!isHeld) {
				held.Remove(buttonName);
			}
		}

		public static void PressKey(KeyCode key) => keys.Add(key);

		// One mouse click for this frame's GUI, in pixels from the top left.
		public static void Click(float x, float y) => click = new Vector2(x, y);

		internal static bool Clicked(Rect r) => click is Vector2 p && p.x >= r.x && p.x < r.x + r.width && p.y >= r.y && p.y < r.y + r.height;

		internal static void EndFrame()
		{
			down.Clear();
			keys.Clear();
			click = null;
		}

		internal static void Reset()
		{
			EndFrame();
			axes.Clear();
			held.Clear();
			acceleration = Vector3.zero;
		}
	}

	public static class GUI
	{
		/// <summary>
		/// Draws nothing and ignores text: true only when the host's click for this frame falls
		/// inside the rect, whereas Unity's button also draws itself.
		/// </summary>
		public static bool Button(Rect position, string text) => Input.Clicked(position);
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed at 1280 by 720 here, while Unity reports the real screen or window size.
		/// </summary>
		public static int width => 1280;

		public static int height => 720;
	}

	public static class Application
	{
		public static string loadedLevelName { get; internal set; } = string.Empty;

		public static int loadedLevel { get; internal set; } = -1;

		public static void LoadLevel(string name) => Engine.LoadLevel(name);

		public static void LoadLevel(int index) => Engine.LoadLevel(index);
	}

	public static class Resources
	{
		public static Object Load(string path) => Engine.Resource(path);
	}

	public static class QualitySettings
	{
		static int level;

		public static int GetQualityLevel() => level;

		public static void SetQualityLevel(int index) => level = index;
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);

		public static void LogError(object message) => Console.Error.WriteLine(message);

		public static void LogException(Exception exception) =>
			LogError(exception.GetType().Name + ": " + exception.Message + " (" + exception.TargetSite?.DeclaringType?.Name + "." + exception.TargetSite?.Name + ")");
	}

	// Kept in a file in the working directory by Save().
	public static class PlayerPrefs
	{
		const string file = "PlayerPrefs.txt";
		static Dictionary<string, string> prefs = File.Exists(file)
			? File.ReadAllLines(file).Select(l => l.Split('=')).ToDictionary(p => p[0], p => p[1])
			: new Dictionary<string, string>();

		public static int GetInt(string key, int defaultValue) => prefs.TryGetValue(key, out string v) ? int.Parse(v) : defaultValue;

		public static void SetInt(string key, int value) => prefs[key] = value.ToString();

		public static void Save() => File.WriteAllLines(file, prefs.Select(p => p.Key + "=" + p.Value));
	}

	public static class AudioListener
	{
		public static float volume { get; set; } = 1;
	}

	public class Camera : Behaviour
	{
		/// <summary>
		/// Takes the first object tagged MainCamera that has a Camera, without Unity's check that
		/// the camera is enabled.
		/// </summary>
		public static Camera main =>
			GameObject.FindGameObjectsWithTag("MainCamera").Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null);
	}

	public class TextMesh : Component
	{
		public string text;
	}

	public class Font : Object
	{
	}

	public class Material : Object
	{
	}

	public sealed class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds) => this.seconds = seconds;
	}
}
