/*
 * Each frame copies the character controller's bonusObjectCount into the sprite text. The
 * controller is looked up once in Start.
 */
using UnityEngine;

[System.Serializable]
public class BonusCountText : MonoBehaviour
{
	public SpriteText bonusScoreText;
	public GameObject character;
	private float bonusScore;
	private GP_CharacterController other;
	
	public virtual void Start()
	{
		other = (GP_CharacterController)character.GetComponent(typeof(GP_CharacterController));
	}
	
	public virtual void Update()
	{
		float scoreText = other.bonusObjectCount;
		bonusScoreText.Text = ( scoreText ).ToString();
	}
}
