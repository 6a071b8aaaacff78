/*
 * Sets x to 99.375 divided by height/width, so wider screens give a larger x, and 1280x720 gives a
 * ratio of 0.5625 and an x of about 176.67.
 */
using System;
using UnityEngine;

[Serializable]
public class PauseIconPosition : MonoBehaviour
{
	private float height;

	private float width;

	private float ratio;

	private float offset;

	public virtual void Start()
	{
		this.height = Screen.height;
		this.width = Screen.width;
		this.ratio = height / width;
		this.offset = 99.375f / ratio;
		Vector3 position = gameObject.transform.position;
		position.x = offset;
		this.gameObject.transform.position = position;
	}
}
