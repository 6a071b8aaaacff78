/*
 * Sets x from the screen's aspect as 99.375 divided by height/width, negated, plus 8, so a
 * 1280x720 screen gives -176.67 + 8 = -168.67.
 */
using System;
using UnityEngine;

[Serializable]
public class MainMenuIconPosition : MonoBehaviour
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
		this.offset = -(99.375f / ratio);
		Vector3 position = gameObject.transform.position;
		position.x = offset + 8;
		this.gameObject.transform.position = position;
	}
}
