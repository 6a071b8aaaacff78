/*
 * Each frame copies the target's local y position onto this object and leaves its local x and z
 * unchanged.
 */
using System;
using UnityEngine;

[Serializable]
public class BlobShadowPosition : MonoBehaviour
{
	public Transform targetPos;

	public virtual void Update()
	{
		float y = targetPos.gameObject.transform.localPosition.y;
		Vector3 localPosition = this.gameObject.transform.localPosition;
		localPosition.y = y;
		this.gameObject.transform.localPosition = localPosition;
	}
}
