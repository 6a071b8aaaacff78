/*
 * Empty component; its Start and OnDestroy hooks do nothing.
 */
using UnityEngine;

[System.Serializable]
public class AdMobBanner : MonoBehaviour
{

	public virtual void Start()
	{
	
	}
	
	public virtual void OnDestroy()
	{
	
	}
	
}
