/*
 * Handles the end-of-level screen, which can go to the main menu, on to the next level, or restart
 * the current one. Each path dismisses the score panels, brings in a loading panel, and starts a
 * coroutine that may show an interstitial ad, waits one second and then loads a scene. CallLevel
 * and RestartLevel set isNextLevelActive so the back key can't then start the menu path, and both
 * take the level index from the currentLevelIndex key in PlayerPrefs.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class MenuTrigger : MonoBehaviour {

	public SpriteText nextLevelNumber;
	public SpriteText nextLevelLevelText;
	public SpriteText nextLevelMainText;
	public SpriteText nextLevelMenuText;

	private int currentLevelIndex;
	private int nextLevelIndex;
	
	private string nextLevel;
	private string currentLevel;
	private bool isNextLevelActive;
	
	public GameObject scoreTaken;
	private bool canBackTrigger;
	
	public UIPanel levelNamePanel;
	public UIPanel nextLevelPanel;
	public UIPanel mainMenuPanel;
	public UIPanel bonusScorePanel;
	public UIPanel levelScorePanel;
	public UIPanel powerBoxScorePanel;
	public UIPanel buttonPanel;
	public UIPanel restTimeScorePanel;
	
	public UIPanel loadingTextPanel;
	public UIPanel restartingTextPanel;	
	
	/// <summary>
	/// On Android the back button arrives as Escape. It goes to the menu only when the score panel
	/// allows it and no next-level load or restart has begun.
	/// </summary>
	public void Update () {
		if (Input.GetKeyDown(KeyCode.Escape))
		{
		CanBack();
		if (canBackTrigger == true && isNextLevelActive == false) GoToMainMenu();
		}
	}
	
	public void CanBack() {
		// This is read on every back press, so the canBack value of the ScorePanelCalculate on
		// scoreTaken is current at that moment.
		ScorePanelCalculate _scoreTaken = (ScorePanelCalculate)scoreTaken.GetComponent(typeof(ScorePanelCalculate));
		canBackTrigger = _scoreTaken.canBack;
	}
	
	public void GoToMainMenu() {
		
		// The menu path doesn't set isNextLevelActive, and it brings in loadingTextPanel and
		// mainMenuPanel instead of nextLevelPanel.
		levelNamePanel.StartTransition("Dismiss Back");
		bonusScorePanel.StartTransition("Dismiss Back");
		levelScorePanel.StartTransition("Dismiss Back");
		powerBoxScorePanel.StartTransition("Dismiss Back");
		buttonPanel.StartTransition("Dismiss Back");
		restTimeScorePanel.StartTransition("Dismiss Back");
		loadingTextPanel.StartTransition("Bring In Forward");
			
		mainMenuPanel.StartTransition("Bring In Forward");
			StartCoroutine(LoadMainMenu());
	}
	
	public IEnumerator LoadMainMenu() {
    ShowAd();
		yield return new WaitForSeconds(1.0f);
		Application.LoadLevel("MainMenu");
	}
	
	public void CallLevel () 
	{
	
		
	isNextLevelActive = true;	
		
	// A missing key reads 0, which gives next level 1; an index of 4 gives the scene Level_5.
	currentLevelIndex = PlayerPrefs.GetInt("currentLevelIndex");
	nextLevelIndex = currentLevelIndex + 1;
		
	nextLevel = "Level_" + nextLevelIndex;
	currentLevel = "Level_" + currentLevelIndex;
	nextLevelNumber.Text = nextLevelIndex.ToString();
	
	levelNamePanel.StartTransition("Dismiss Back");
	bonusScorePanel.StartTransition("Dismiss Back");
	levelScorePanel.StartTransition("Dismiss Back");
	powerBoxScorePanel.StartTransition("Dismiss Back");
	buttonPanel.StartTransition("Dismiss Back");
	restTimeScorePanel.StartTransition("Dismiss Back");
	nextLevelPanel.StartTransition("Bring In Forward");
		loadingTextPanel.StartTransition("Bring In Forward");
	
	StartCoroutine(LoadNextLevel());
		
	}
	
	public IEnumerator LoadNextLevel() {
		// Ads start from the third level: finishing level 2 gives index 3 and an ad, while
		// finishing level 1 gives 2 and none. The restart and menu paths always try to show one.
		if (nextLevelIndex > 2) {
	    ShowAd();
		} 
		yield return new WaitForSeconds(1.0f);		
		Application.LoadLevel(nextLevel);
	}
	
	
	public void RestartLevel () 
	{
	// As in CallLevel, a back press during the restart can't start a second scene change.
	isNextLevelActive = true;
	currentLevelIndex = PlayerPrefs.GetInt("currentLevelIndex");
	currentLevel = "Level_" + currentLevelIndex;
	nextLevelNumber.Text = currentLevelIndex.ToString();
	
	levelNamePanel.StartTransition("Dismiss Back");
	bonusScorePanel.StartTransition("Dismiss Back");
	levelScorePanel.StartTransition("Dismiss Back");
	powerBoxScorePanel.StartTransition("Dismiss Back");
	buttonPanel.StartTransition("Dismiss Back");
	restTimeScorePanel.StartTransition("Dismiss Back");
	nextLevelPanel.StartTransition("Bring In Forward");
	restartingTextPanel.StartTransition("Bring In Forward");
		Debug.Log(currentLevelIndex);
		StartCoroutine(RestartCurrentLevel());
	}
	
	public IEnumerator RestartCurrentLevel() {
	ShowAd();
		yield return new WaitForSeconds(1.0f);
		Application.LoadLevel(currentLevel);
	}
	
	private void ShowAd()
	{
	// Chartboost's cached InGame interstitial comes first; AdMob is the fallback, used only if it
	// is ready, and otherwise no ad is shown and loading goes on.
	bool hasCachedInterstitial = Chartboost.CBBinding.hasCachedInterstitial("InGame");
		if(hasCachedInterstitial)
		{
		Chartboost.CBBinding.showInterstitial("InGame");
		} else {
			if(Prime31.AdMobAndroid.isInterstitialReady())
			Prime31.AdMobAndroid.displayInterstitial();
		}
	
	}
}
