/*
 * Each frame, swaps this renderer's material between the normal and ghost-runner materials to
 * follow the controller's ghostRunnerActive flag. Awake sets the normal material first, so the
 * character starts with it.
 */
using UnityEngine;

[System.Serializable]
public class ChangeCharacterMaterial : MonoBehaviour
{
	public Material materialNormal;
	public Material materialGhostRunner;
	public GameObject characterPivot;
	private bool ghostRunnerIsActive;
	private GP_CharacterController other;
	
	public virtual void Awake()
	{
		gameObject.renderer.material = materialNormal;
		other = (GP_CharacterController)characterPivot.GetComponent(typeof(GP_CharacterController));
	}
	
	public virtual void Update()
	{
		ghostRunnerIsActive = other.ghostRunnerActive;
		if(ghostRunnerIsActive)
		{
			gameObject.renderer.material = materialGhostRunner;
		}
		else
		{
			gameObject.renderer.material = materialNormal;
		}
	}

}
