/*
 * Plays the one-shot "cameraFinish" animation on the camera object while this trigger touches a
 * "Distance"-tagged collider.
 */
using UnityEngine;

[System.Serializable]
public class CameraFinish : MonoBehaviour
{
	public GameObject kamera;
	
	public virtual void Start()
	{

		kamera.animation["cameraFinish"].wrapMode = WrapMode.Once;
	}
	
	public virtual void OnTriggerStay(Collider other)
	{
		if(other.tag == "Distance")
		{
			kamera.animation.Play("cameraFinish");
		}
	}
}
