/*
 * Calls Play once per contact point of each new collision, and each repeated Play call restarts
 * the same clip.
 */
using System;
using UnityEngine;

[Serializable]
public class YellowBoxCollisionSFX : MonoBehaviour
{
	public AudioSource boxCollisionSFX;

	public virtual void OnCollisionEnter( Collision collision )
	{
		ContactPoint[] contacts = collision.contacts;
		for ( int i = 0; i < contacts.Length; i++ )
		{
			boxCollisionSFX.Play();
		}
	}
}
