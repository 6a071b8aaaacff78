/*
 * On character entry, brings the panel in when forward is set and dismisses it when backward is
 * set, and both may start.
 */
using System;
using UnityEngine;

[Serializable]
public class InGameTutorialPanel : MonoBehaviour
{
	public UIPanel panel;

	public bool forward;

	public bool backward;

	public virtual void OnTriggerEnter( Collider other )
	{
		if ( other.tag == "Character" && this.forward == true )
		{
			panel.StartTransition("Bring In Forward");
		}
		if ( other.tag == "Character" && backward == true )
		{
			panel.StartTransition("Dismiss Back");
		}
	}
}
