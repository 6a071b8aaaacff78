/*
 * Adds to a score each frame while the character moves, shows it in a SpriteText, and saves it as
 * an int when a Character-tagged collider enters this trigger. The text turns red while
 * scoreFreeze is 0 and cyan otherwise.
 */
using UnityEngine;
[System.Serializable]
public class ScoreText : MonoBehaviour {

////////////////////////////////////////////////////////////
//	REFERANSES
////////////////////////////////////////////////////////////

	public SpriteText scoreText;
	public GameObject character;
	
	public float score;
	
	private Vector3 oldPos;
	
	private float timeSpeedMult;
	
	private int timeTrigger;
	
	public GameObject triggerFinish;


	
	
////////////////////////////////////////////////////////////
//	CALLS
////////////////////////////////////////////////////////////	
	
	public ScoreText (){
		
		// This is the divisor applied to deltaTime in Update.
		timeSpeedMult = 5;
	}
	
	private GP_CharacterController other;

	
	public void  Start (){

            other = (GP_CharacterController) (character.GetComponent(typeof (GP_CharacterController)));
	}
	
	
	public void  Update (){
		
		float scoreTrigger = other.scoreFreeze;
		
		// For a nonzero speed, runSpeed / runSpeed is 1, so the rate equals scoreFreeze. For a
		// speed of 0 it is NaN, which is overridden to 0 below.
		float scoreRate = other.runSpeed/ other.runSpeed * scoreTrigger;
						
		float scoreTimer = Time.deltaTime / timeSpeedMult;
		
		// At 60 fps: 0.0167 / 5 * 1000 ≈ 3.33, which rounds to 3 points per frame at rate 1.
		float scoreTimerSecond = scoreTimer * 1000;
		
		
		// No score is added in the first two seconds after load. After that the trigger stays at
		// 1.
		if (Time.timeSinceLevelLoad > 2)
			timeTrigger = 1;
		
		
		if (other.runSpeed == 0)
			scoreRate = 0;
		
		score += Mathf.Round(scoreTimerSecond * scoreRate * timeTrigger);
		
		scoreText.Text = score.ToString();
		
		if (scoreTrigger == 0)
			scoreText.SetColor(new Color(1,0,0));
		
		else
			scoreText.SetColor(new Color(0,1,1));
	}

	
	public void  OnTriggerEnter ( Collider other  ){

					
		if(other.tag == "Character"){
			PlayerPrefs.SetInt("Level1_restTimeScore",(int) score);
		}
		
	}


}
