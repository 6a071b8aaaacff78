/*
 * Adds up frame time while the character plays "timedeath" or "death". Once more than one second
 * has built up, it brings in the restart, darkening and main-menu panels a single time. t is never
 * reset, so time builds up across separate plays.
 */
using UnityEngine;

[System.Serializable]
public class TapRestartButton : MonoBehaviour {
	public GameObject character;
		
	public UIPanel tapRestartPanel;
	
	public UIPanel panelKarartma;
	
	public UIPanel mainMenuButtonPanel;
	
	private float floatRate;
	private float t;
	
	private bool hasMoved;
	
	public void  Start (){

		
		hasMoved = false;
		
		t = 0;
	}
	

	
	public void  Update (){
		
		if (character.animation.IsPlaying("timedeath") || character.animation.IsPlaying("death")){
			t += Time.deltaTime;
		}
		
		else
			floatRate = 0;
		
		

		
		if (t > 1 && !hasMoved){
			hasMoved = true;
			
			tapRestartPanel.StartTransition("Bring In Forward");
			
			panelKarartma.StartTransition("Bring In Forward");
			
			mainMenuButtonPanel.StartTransition("Bring In Forward");
		}
		
	
	}
}
