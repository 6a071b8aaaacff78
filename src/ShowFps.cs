/*
 * Once per second of real time, shows the average frame time and frame rate since the last update
 * in a hidden GUIText object, which it creates on first use. It also runs in the editor.
 */
using System;
using UnityEngine;

[Serializable]
[ExecuteInEditMode]
public class ShowFps : MonoBehaviour
{
	private GUIText gui;

	private float updateInterval;

	private double lastInterval;

	private int frames;

	public ShowFps() 
	{
		updateInterval = 1;
	}

	public virtual void Start()
	{
		lastInterval = Time.realtimeSinceStartup;
		frames = 0;
	}

	public virtual void OnDisable()
	{
		if ( gui != null )
		{
			DestroyImmediate(gui.gameObject);
		}
	}

	public virtual void Update()
	{
		this.frames++;
		float realtimeSinceStartup = Time.realtimeSinceStartup;
		if ( realtimeSinceStartup <= this.lastInterval + this.updateInterval )
		{
			return;
		}
		if ( !gui )
		{
			GameObject display = new GameObject("FPS Display", typeof(GUIText));
			display.hideFlags = HideFlags.HideInHierarchy | HideFlags.DontSave | HideFlags.NotEditable;
			display.transform.position = new Vector3(0, 0, 0);
			this.gui = display.guiText;
			this.gui.pixelOffset = new Vector2(50, 200);
		}
		// Example: 120 frames over 2 seconds gives 60.00 FPS and 16.7 ms.
		float fps = (float)(this.frames / (realtimeSinceStartup - this.lastInterval));
		// The floor of 0.00001 keeps the division finite when fps is 0.
		float milliseconds = 1000f / Mathf.Max(fps, 1E-05f);
		gui.text = milliseconds.ToString("f1") + "ms " + fps.ToString("f2") + "FPS";
		this.frames = 0;
		this.lastInterval = realtimeSinceStartup;
	}
}
