// Test helpers: each test starts a fresh engine; the engine is one static world, so tests run one at a time.
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class EngineTest : IDisposable
{
	protected EngineTest() { Host.Reset(); }
	public void Dispose() { Host.Reset(); }

	/// <summary>Opens the scene the example builds, as a level load would.</summary>
	protected static void Open(string level) { Host.SceneBuilder = Scenes.Build; Host.Open(level); }

	protected static T Find<T>() where T : Component { return UnityEngine.Object.FindObjectOfType<T>(); }
	protected static GameObject Go(string name) { return GameObject.Find(name); }

	/// <summary>A new object in the scene with the component, awoken once its fields are set.</summary>
	protected static T Make<T>(Action<T> set = null, string name = "Test") where T : Component
	{
		GameObject go = Host.Prefab(name);
		T c = go.AddComponent<T>();
		if (set != null) set(c);
		return ((GameObject)UnityEngine.Object.Instantiate(go)).GetComponent<T>();
	}

	/// <summary>
	/// A panel brought in sits at its parent's origin; one dismissed back, at its rest spot; one
	/// dismissed forward, at that spot mirrored through the origin.
	/// </summary>
	protected static bool In(UIPanel p) { return p.transform.position.y == 0; }
	protected static bool Out(UIPanel p) { return p.transform.position.y == Scenes.PanelRestY; }
	protected static bool OutForward(UIPanel p) { return p.transform.position.y == -Scenes.PanelRestY; }
	protected static void Escape() { Host.PressKey(KeyCode.Escape); Host.Step(1f / 60); }

	protected static string Printed(Action action)
	{
		TextWriter old = Console.Out;
		StringWriter text = new StringWriter();
		Console.SetOut(text);
		try { action(); } finally { Console.SetOut(old); }
		return text.ToString();
	}
}
