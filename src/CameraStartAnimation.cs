/*
 * Plays the camera's "cameraStart" animation once when the scene starts.
 */
using UnityEngine;

[System.Serializable]
public class CameraStartAnimation : MonoBehaviour
{
	public GameObject kamera;
	
	public virtual void Start()
	{
		kamera.animation["cameraStart"].wrapMode = WrapMode.Once;
		kamera.animation.Play("cameraStart");
	}
}
