// Stand-in for the Unity engine: its static services (time, input, screen, application, saved
// preferences, settings, GUI, debug log), yield instructions, enums and attributes.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Time
	{
		static double now, sinceLevel, real;
		public static float deltaTime { get; private set; }
		public static float time { get { return (float)now; } }
		public static float timeSinceLevelLoad { get { return (float)sinceLevel; } internal set { sinceLevel = value; } }
		public static float realtimeSinceStartup { get { return (float)real; } }
		public static int frameCount { get; private set; }
		public static float timeScale { get; set; }
		internal static void Reset() { now = sinceLevel = real = 0; deltaTime = 0; frameCount = 0; timeScale = 1; }
		internal static void Advance(float seconds)
		{
			frameCount++;
			deltaTime = seconds * timeScale;
			now += deltaTime;
			sinceLevel += deltaTime;
			real += seconds;
		}
		static Time() { Reset(); }
	}

	public struct Touch
	{
		public Touch(TouchPhase phase, Vector2 position) { this.phase = phase; this.position = position; }
		public TouchPhase phase { get; private set; }
		public Vector2 position { get; private set; }
	}

	public static class Input
	{
		internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
		internal static Touch[] current = new Touch[0];
		internal static void Clear() { keys.Clear(); current = new Touch[0]; }
		public static bool GetKeyDown(KeyCode key) { return keys.Contains(key); }
		public static int touchCount { get { return current.Length; } }
		public static Touch[] touches { get { return (Touch[])current.Clone(); } }
		public static Touch GetTouch(int index) { return current[index]; }
	}

	public static class Screen
	{
		public static int width { get; private set; }
		public static int height { get; private set; }
		/// <summary>
		/// The size changes at once and the fullscreen argument is ignored; Unity documents that a
		/// resolution switch happens only once the current frame is finished.
		/// </summary>
		public static void SetResolution(int width, int height, bool fullscreen) { Screen.width = width; Screen.height = height; }
	}

	public static class Application
	{
		public static string loadedLevelName { get; internal set; }
		/// <summary>The level loads at the end of the frame.</summary>
		public static void LoadLevel(string name) { Host.pendingLevel = name; }
		/// <summary>No browser here: the address is printed.</summary>
		public static void OpenURL(string url) { Console.WriteLine("OpenURL " + url); }
		public static void Quit() { Host.QuitRequested = true; }
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Values live only in this process's memory and are lost when it ends, whereas Unity
		/// writes PlayerPrefs to persistent storage.
		/// </summary>
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();
		public static void SetInt(string key, int value) { values[key] = value; }
		public static void SetFloat(string key, float value) { values[key] = value; }
		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue) { object v; return values.TryGetValue(key, out v) && v is int ? (int)v : defaultValue; }
		public static float GetFloat(string key) { return GetFloat(key, 0f); }
		public static float GetFloat(string key, float defaultValue) { object v; return values.TryGetValue(key, out v) && v is float ? (float)v : defaultValue; }
		public static bool HasKey(string key) { return values.ContainsKey(key); }
		public static void DeleteAll() { values.Clear(); }
	}

	public static class Physics { public static Vector3 gravity { get; set; } }
	public static class RenderSettings { public static bool fog { get; set; } }
	public static class LightmapSettings { public static LightProbes lightProbes { get; set; } }

	public static class QualitySettings
	{
		static int level;
		public static void SetQualityLevel(int index) { level = index; }
		public static int GetQualityLevel() { return level; }
	}

	public static class Debug { public static void Log(object message) { Console.WriteLine(message); } }

	/// <summary>No GUI is drawn; the colour and depth keep the values set on them.</summary>
	public static class GUI
	{
		public static Color color { get; set; }
		public static int depth { get; set; }
		public static void DrawTexture(Rect position, Texture image) {}
	}

	public class YieldInstruction {}
	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public enum WrapMode { Default = 0, Once = 1, Loop = 2, PingPong = 4, ClampForever = 8 }
	public enum QueueMode { CompleteOthers = 0, PlayNow = 2 }
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
	public enum KeyCode { None = 0, Escape = 27 }
	[Flags] public enum HideFlags { None = 0, HideInHierarchy = 1, HideInInspector = 2, DontSave = 4, NotEditable = 8 }

	public sealed class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) {} }
	public sealed class ExecuteInEditMode : Attribute {}
}
