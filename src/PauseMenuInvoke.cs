/*
 * Runs the in-level pause menu. Each frame, Time.timeScale is set from the pause panel's world y
 * position. Escape pauses, resumes or backs out of options, depending on isPaused and the two
 * panel flags. PauseGame and ResumeGame mute and unmute Sound- and SoundFX-tagged objects by the
 * saved mute settings, and they run panel transitions. Restart and exit actions try an
 * interstitial ad before loading a scene. Start must run first to cache the timer and controller
 * components.
 */
using UnityEngine;

[System.Serializable]
public class PauseMenuInvoke : MonoBehaviour {

////////////////////////////////////////////////////////////
//	REFERANSES
////////////////////////////////////////////////////////////
	
	public UIPanel pauseMenuPanel;
	public UIPanel optionsMenuPanel;
	public UIPanel arkaKarartmaPanel;
	
	public GameObject characterPivot;
	public GameObject levelTimer;
	public GameObject perLevelState;
	
	
	private Vector3 panalPos;
	private float timeRate;
	private float currentTimeScale;
	private float remainingTime;
	private int currentLevel;
	private string cuurentLevelName;
	/// <summary>
	/// This flag blocks Escape from pausing. It is set when the menu opens or when deathTrigger is
	/// 1, and cleared by ResumeGame.
	/// </summary>
	private bool isTrue;
	private int isDead;
	
	private bool isPaused;
	
	private bool isPauseMenuPanelActive;
	private bool isOptionPanelActive;
	
	private bool sceneThemePlayedSFX;
	private bool pauseButtonPlayeedSFX;
	private bool closeToDeathTrigger;
	
	private int gameSoundSavedValue;
	private int gameSoundFXSavedValue;
	
	private TimeCounter timeCounterTemp;
	private GP_CharacterController gpCharacterControllerTemp;
	
	
////////////////////////////////////////////////////////////
//	START
////////////////////////////////////////////////////////////
	
	public void  Start(){
		PerLevelState other = (PerLevelState) (perLevelState.GetComponent(typeof(PerLevelState)));
		currentLevel = other.currentLevel;
		cuurentLevelName = "Level_" + currentLevel;	
        timeCounterTemp = (TimeCounter) (levelTimer.GetComponent(typeof(TimeCounter)));
        gpCharacterControllerTemp = (GP_CharacterController) (characterPivot.GetComponent(typeof(GP_CharacterController)));
	}
	
	
	public void  Update (){
		
		// This is the countdown from TimeCounter. PauseGame refuses to show the menu at 0.5 or
		// less.
		remainingTime = timeCounterTemp.levelTimerOutValue;
		currentTimeScale = Time.timeScale;

////////////////////////////////////////////////////////////
//	TIME SCALING
////////////////////////////////////////////////////////////		
		
		panalPos = pauseMenuPanel.gameObject.transform.position;
		isDead = gpCharacterControllerTemp.deathTrigger;

		// Example: y = 575 gives 1. y exactly 580 keeps the current scale. Any other y, such as
		// 300, gives 0. Because the comparison is an exact float match, 580.001 also gives 0.
		if (panalPos.y == 580)
			timeRate = currentTimeScale;
		
		else if (panalPos.y > 570 && panalPos.y < 580)
			timeRate = 1;
		
		else
			timeRate = 0;
		
		// Caps the carried-over scale at 1, so a scale above 1 that was set elsewhere is pulled
		// back.
		if (timeRate > 1)
			timeRate = 1;
		
		Time.timeScale = timeRate;		
		

		
////////////////////////////////////////////////////////////
//	PAUSE MENU FUNK
////////////////////////////////////////////////////////////


		if (isDead == 1)
			isTrue = true;

		
		// The checks run in order: pause if not paused and not blocked, otherwise resume from the
		// pause panel, otherwise leave options.
		if (Input.GetKeyDown(KeyCode.Escape)){
			if (!isPaused && !isTrue){
				PauseGame();
			}
			
			else if (isPaused && isPauseMenuPanelActive){
				ResumeGame();
				
			}
			
			else if (isPaused && isOptionPanelActive)
				OptionMenuDismissBack();
		}
		
	}

////////////////////////////////////////////////////////////
//	PAUSE MENU FUNK
////////////////////////////////////////////////////////////

	
	
		
	
	public void  PauseGame (){
		
		isPaused = true;

		
		gameSoundSavedValue = PlayerPrefs.GetInt("GameSoundMute");
		gameSoundFXSavedValue = PlayerPrefs.GetInt("GameSoundFXMute");
		
		// Any saved value other than 1 mutes these objects for the pause.
		if (gameSoundSavedValue != 1){	
		
			GameObject[] soundObjects = GameObject.FindGameObjectsWithTag("Sound");
			foreach (GameObject soundObject in soundObjects)
			soundObject.audio.mute = true;
		}
		
		if (gameSoundFXSavedValue != 1){	
		
			GameObject[] soundFXObjects = GameObject.FindGameObjectsWithTag("SoundFX");
			foreach (GameObject soundFXObject in soundFXObjects)
			soundFXObject.audio.mute = true;
		}
		

		// The menu and the darkening panel appear only with more than half a second left and no
		// block. isPaused is still set above even when they do not appear.
		if (remainingTime > 0.5f && !isTrue){
	
			isTrue = true;
		
			isPauseMenuPanelActive = true;
			isOptionPanelActive = false;
			
			arkaKarartmaPanel.StartTransition("Bring In Forward");
			pauseMenuPanel.StartTransition("Bring In Forward");
			
		}

	}

	
	public void  ResumeGame (){
		isPaused = false;
		
		
		gameSoundSavedValue = PlayerPrefs.GetInt("GameSoundMute");
		gameSoundFXSavedValue = PlayerPrefs.GetInt("GameSoundFXMute");
		
		// Music unmutes only on a saved 0, while effects unmute on anything but 1.
		if (gameSoundSavedValue == 0){	
		
			GameObject[] soundObjects = GameObject.FindGameObjectsWithTag("Sound");
			foreach (GameObject soundObject in soundObjects)
			soundObject.audio.mute = false;
		}
		
		if (gameSoundFXSavedValue != 1){	
		
			GameObject[] soundFXObjects = GameObject.FindGameObjectsWithTag("SoundFX");
			foreach (GameObject soundFXObject in soundFXObjects)
			soundFXObject.audio.mute = false;
		}
		

		isTrue = false;
		
		arkaKarartmaPanel.StartTransition("Dismiss Back");
		pauseMenuPanel.StartTransition("Dismiss Back");
		
		
		// Reapplies the last computed rate; the next Update recomputes it from the panel position.
		Time.timeScale = timeRate;

	}
	
	
	
	
	/// <summary>
	/// Swapping the flags makes the next Escape call OptionMenuDismissBack instead of ResumeGame.
	/// </summary>
	public void  OptionMenuBringIn (){
		
		isOptionPanelActive = true;
		isPauseMenuPanelActive = false;

		optionsMenuPanel.StartTransition("Bring In Forward");		
		
		pauseMenuPanel.StartTransition("Dismiss Forward");

	}
	
	
	public void  OptionMenuDismissBack (){
		
		isOptionPanelActive = false;
		isPauseMenuPanelActive = true;
		
		optionsMenuPanel.StartTransition("Dismiss Back");
		
		pauseMenuPanel.StartTransition("Bring In Back");
	}
	
	
	public void  RestartLevel (){
		ShowAd();
		// The time scale carries across scene loads, so it is reset to keep the reloaded level
		// from starting frozen.
		Time.timeScale = 1;
		Application.LoadLevel(cuurentLevelName);
	}
	
	
	public void  QuitToMainMenu (){
		ShowAd();
		
		Application.LoadLevel("MainMenu");
		}
	
	
	public void  CallMainMenu (){
		ShowAd();
		
		Application.LoadLevel("MainMenu");
	}
	
	
	/// <summary>
	/// Tries Chartboost's cached "InGame" interstitial first, then AdMob if its interstitial is
	/// ready, and otherwise shows nothing.
	/// </summary>
	private void ShowAd(){
		if(Chartboost.CBBinding.hasCachedInterstitial("InGame"))
			Chartboost.CBBinding.showInterstitial("InGame");
		else if(Prime31.AdMobAndroid.isInterstitialReady())
			Prime31.AdMobAndroid.displayInterstitial();
	}
	

	
}
