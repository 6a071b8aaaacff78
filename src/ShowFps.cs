using System;
using UnityEngine;

/// <summary>
/// Reports frame time and frame rate once per second of real time, so time scale has no effect.
/// </summary>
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
		updateInterval = ( ( float )1 );
	}

	public virtual void Start()
	{
		lastInterval = ((double)Time.realtimeSinceStartup);
		frames = 0;
	}

	/// <summary>
	/// The display object is hidden and unsaved, so it is destroyed here.
	/// </summary>
	public virtual void OnDisable()
	{
		if ( gui != null )
		{
			UnityEngine.Object.DestroyImmediate(((Component)gui).gameObject);
		}
	}

	public virtual void Update()
	{
		this.frames++;
		float realtimeSinceStartup = ((float)Time.realtimeSinceStartup);
		// Frames are only counted until more than updateInterval seconds have passed.
		if ( realtimeSinceStartup <= this.lastInterval + this.updateInterval )
		{
			return;
		}
		GameObject gameObject;
		if ( !gui )
		{
			gameObject = (new GameObject("FPS Display", new System.Type[]{typeof(GUIText)}));
			// These flags keep the created display out of the hierarchy and out of saved scenes.
			gameObject.hideFlags = HideFlags.HideInHierarchy | HideFlags.DontSave | HideFlags.NotEditable;
			gameObject.transform.position = new Vector3(((float)0), ((float)0), ((float)0));
			this.gui = gameObject.guiText;
			this.gui.pixelOffset = new Vector2(((float)50), ((float)200));
		}
		// Example: 120 frames over 2 seconds gives 60 FPS and 16.7 ms per frame.
		float num = ((float)(this.frames / (realtimeSinceStartup - this.lastInterval)));
		// The 1E-05 floor keeps the division from reaching infinity.
		float num2 = ( ( float )1000 ) / Mathf.Max(num, 1E-05f);
		gui.text = num2.ToString("f1") + "ms " + num.ToString("f2") + "FPS";
		this.frames = 0;
		this.lastInterval = ((double)realtimeSinceStartup);
	}
}
