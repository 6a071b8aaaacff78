/*
 * Shows the average frame rate in the attached GUIText, refreshed every updateInterval seconds.
 */
using System;
using UnityEngine;

[Serializable]
public class FramePerSecond : MonoBehaviour
{
	public float updateInterval;

	private float accum;

	private int frames;

	private float timeleft;

	public FramePerSecond() 
	{
		updateInterval = 0.5f;
	}

	public virtual void Start()
	{
		if ( !this.guiText )
		{
			print( "FramesPerSecond needs a GUIText component!" );
			enabled = false;
		}
		else
		{
			this.timeleft = this.updateInterval;
		}
	}

	public virtual void Update()
	{
		this.timeleft -= Time.deltaTime;
		// Adds each frame's rate scaled by timeScale, so with timeScale 1 and deltaTime 0.02 this
		// adds 50.
		this.accum += Time.timeScale / Time.deltaTime;
		this.frames++;
		if ( this.timeleft <= 0f )
		{
			guiText.text = (this.accum / this.frames).ToString("f2");
			this.timeleft = this.updateInterval;
			this.accum = 0;
			this.frames = 0;
		}
	}

}
