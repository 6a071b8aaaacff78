/*
 * Fades in a texture while the camera is not moving along z, adding frame time to both alpha
 * counters on each still frame.
 */
using System;
using UnityEngine;

[Serializable]
public class FaderYouAreDeath : MonoBehaviour
{
	public Texture2D theTexture;

	public GameObject kamera;

	private float startTime;

	private float guiEnable;

	private Vector3 oldPos;

	public virtual void OnGUI()
	{
		GUI.color = Color.white;
		// Lerp clamps startTime to the range 0 to 1, and guiEnable then scales it.
		float t = Mathf.Lerp( 0f, 1f, this.startTime ) * this.guiEnable;
		Color c = GUI.color;
		c.a = t;
		GUI.color = c;
		GUI.DrawTexture( new Rect( 0f, 150f, 400, 400 ), this.theTexture );
	}

	public virtual void Update()
	{
		Vector3 movement = kamera.transform.position - this.oldPos;
		this.oldPos = kamera.transform.position;
		if ( movement.z == 0 )
		{
			this.guiEnable += Time.deltaTime;
			this.startTime += Time.deltaTime;
		}
	}

}
