/*
 * Each frame writes the controller's yellowBoxTriggerCountReal into the sprite text. The
 * controller is looked up once in Start from the character object.
 */
using UnityEngine;

[System.Serializable]
public class YellowBoxCountText : MonoBehaviour
{
	public SpriteText yellowBoxScoreText;
	public GameObject character;
	private float yellowBoxScore;
	private GP_CharacterController other;
	
	public virtual void Start()
	{
		other = (GP_CharacterController)character.GetComponent(typeof(GP_CharacterController));
	}
	
	public virtual void Update()
	{
		float scoreText = other.yellowBoxTriggerCountReal;
		yellowBoxScoreText.Text = ( scoreText ).ToString();
	}
}
