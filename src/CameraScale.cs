/*
 * Sets the attached camera's orthographic size once, at start, from the screen's height-to-width
 * ratio.
 */
using System;
using UnityEngine;
[Serializable]
public class CameraScale : MonoBehaviour
{
	
	private float height;
	private float width;
	private float ratio;
	private float scale;
	
	public virtual void Start()
	{
        height = Screen.height;
        width = Screen.width;
		ratio = height / width;
		// Example: a 640-wide, 960-high screen gives a ratio of 1.5 and a size of (100 + 100) / 2
		// = 100; a 1920-wide, 1080-high screen gives 0.5625 and 68.75.
		scale = (ratio / 1.5f * 100 + 100) / 2;
        this.camera.orthographicSize = scale;
	}
	
	public virtual void Main()
	{
	}
}
