/*
 * Simulates the rigidbody only while its renderer is visible to a camera, and keeps it kinematic
 * and asleep otherwise.
 */
using System;
using UnityEngine;

[Serializable]
public class RigidBodyOnVisibleTrigger : MonoBehaviour
{
	public virtual void OnBecameVisible()
	{
		rigidbody.isKinematic = false;
		rigidbody.WakeUp();
	}

	public virtual void OnBecameInvisible()
	{
		rigidbody.isKinematic = true;
		rigidbody.Sleep();
	}
}
