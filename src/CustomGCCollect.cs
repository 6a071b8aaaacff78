/*
 * Forces a full garbage collection on every thirtieth rendered frame.
 */
using System;
using UnityEngine;

[Serializable]
public class CustomGCCollect : MonoBehaviour
{
	public virtual void Update()
	{
		if ( Time.frameCount % 30 == 0 )
		{
			System.GC.Collect();
		}
	}
}
