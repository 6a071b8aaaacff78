/*
 * Pins this object to the character pivot, offset 0.5 up and 56 along z.
 */
using UnityEngine;

[System.Serializable]
public class DofBlack : MonoBehaviour
{
	public Transform characterPivot;
	
	public virtual void Update()
	{
		gameObject.transform.position = characterPivot.position + new Vector3(0, 0.5f, 56);
	}
}
