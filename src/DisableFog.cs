/*
 * Turns fog off only while this camera renders, saving the global fog setting before and restoring
 * it after.
 */
using UnityEngine;

[System.Serializable]
public class DisableFog : MonoBehaviour
{
	private bool revertFogState;
	
	public virtual void OnPreRender()
	{
		revertFogState = RenderSettings.fog;
		RenderSettings.fog = false;
	}
	
	public virtual void OnPostRender()
	{
		RenderSettings.fog = revertFogState;
	}

}
