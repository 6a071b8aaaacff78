/*
 * Drives one level button on the level-select screen. Awake caches the level's unlock flag and
 * star count from PlayerPrefs, Start shows either the lock or the score with the matching stars,
 * and Load_level plays the loading panels and then passes the level number on to the
 * SeperatorLevel scene. Start and Load_level use only the values cached in Awake.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class LevelState : MonoBehaviour {

	public int levelNumber;
	public GameObject bad;
	public GameObject good;
	public GameObject excellent;
	public UIButton locked;

	public SpriteText scoreText;
	
	public UIPanel loadingPanel;
	public UIPanel blackPanel;

	private string levelName;
	private string levelStateName;
	private string levelUnlockName;
	private int levelUnlockNameInt;
	private int levelStateNameInt;
	
	public void Awake () {

		// The first level is always open, as after a reset; the others open as levels are finished.
		PlayerPrefs.SetInt("Level1_Unlock", 1);
		
		levelName = "Level_" + levelNumber;	
		levelStateName ="Level" + levelNumber + "_State";
		levelUnlockName = "Level" + levelNumber + "_Unlock";
		
		
		// Level1_Unlock is written just above, so level 1 reads 1 here; a key that was never set
		// reads 0, which counts as locked.
		levelUnlockNameInt = PlayerPrefs.GetInt(levelUnlockName);
		levelStateNameInt = PlayerPrefs.GetInt(levelStateName);
	
	}
	
	public void Start() {
		// The WaitForSeconds in LoadLevel runs on scaled time, so a scale left at 0 would stall
		// the load.
		Time.timeScale = 1;
		if (levelUnlockNameInt == 1) {
			// When unlocked, the lock button moves to z 0.5 and the score text to z -1, the
			// reverse of the locked case below.
			Vector3 lockedPosition = locked.transform.position;
			lockedPosition.z = 0.5f;
			locked.transform.position = lockedPosition;
			Vector3 scorePosition = scoreText.gameObject.transform.position;
			scorePosition.z = -1;
			scoreText.gameObject.transform.position = scorePosition;
		}
		
		if (levelUnlockNameInt == 0) {
			Vector3 lockedPosition = locked.transform.position;
			lockedPosition.z = -1;
			locked.transform.position = lockedPosition;
			Vector3 scorePosition = scoreText.gameObject.transform.position;
			scorePosition.z = 1;
			scoreText.gameObject.transform.position = scorePosition;
			scoreText.Text = string.Empty;
		}
	
		// The stored value sets how many stars show: 3 turns on all three, 2 bad and good, 1 only
		// bad, and 0 or any other value none.
		if (levelStateNameInt == 3) {
		bad.SetActive(true);
		good.SetActive(true);
		excellent.SetActive(true);
		} else if (levelStateNameInt == 2) {
		bad.SetActive(true);
		good.SetActive(true);
		excellent.SetActive(false);
		} else if (levelStateNameInt == 1) {
		bad.SetActive(true);
		good.SetActive(false);
		excellent.SetActive(false);
		} else {
		bad.SetActive(false);
		good.SetActive(false);
		excellent.SetActive(false);
		}
	
	}
	
	public void Load_level() {
		
		if (levelUnlockNameInt == 1) {
			loadingPanel.StartTransition("Bring In Forward");
			blackPanel.StartTransition("Bring In Forward");
			StartCoroutine(LoadLevel());
		}
		
	}
	
	public IEnumerator LoadLevel() {
		// The one-second wait gives the panel transitions time to play before the scene changes.
		yield return new WaitForSeconds(1.0f);
		
		PlayerPrefs.SetInt("CurrentLevelToLoad", levelNumber);
		Application.LoadLevel("SeperatorLevel");
		
	}
}
