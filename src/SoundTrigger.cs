/*
 * Loops this object's audio while a Character-tagged collider is inside the trigger, and isPlay
 * keeps repeated enter or exit events from restarting or stopping it twice.
 */
using System;
using UnityEngine;

[Serializable]
public class SoundTrigger : MonoBehaviour
{
	private bool isPlay;

	public virtual void Start()
	{
		gameObject.audio.Stop();
		gameObject.audio.loop = false;
	}

	public virtual void OnTriggerEnter( Collider other )
	{
		if ( other.tag == "Character" && !this.isPlay )
		{
			this.isPlay = true;
			gameObject.audio.Play();
			gameObject.audio.loop = true;
		}
	}

	public virtual void OnTriggerExit( Collider other )
	{
		if ( other.tag == "Character" && this.isPlay == true )
		{
			this.isPlay = false;
			gameObject.audio.Stop();
			gameObject.audio.loop = false;
		}
	}

}
