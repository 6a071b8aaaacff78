/*
 * On contact with a "Character"-tagged collider, spawns the bonus effect here and destroys the
 * pickup.
 */
using UnityEngine;

[System.Serializable]
public class BonusCollect : MonoBehaviour
{
	public Transform bonusFXPlus;
	
	public virtual void OnTriggerEnter(Collider other)
	{
		if (other.tag == "Character")
		{
			Instantiate(bonusFXPlus, gameObject.transform.position, bonusFXPlus.transform.rotation);						
			Destroy(gameObject);
		}
	}

}
