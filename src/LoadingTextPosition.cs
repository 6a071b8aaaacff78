/*
 * Moves this object to the bottom centre of the main camera's view, five units in front of it.
 */
using System;
using UnityEngine;

[Serializable]
public class LoadingTextPosition : MonoBehaviour
{
	public virtual void Start()
	{
		Camera mainCamera = GameObject.FindGameObjectWithTag("MainCamera").camera;
		gameObject.transform.position = mainCamera.ScreenToWorldPoint(new Vector3(Screen.width / 2, 0, 5));
	}
}
