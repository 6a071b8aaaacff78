/*
 * Builds the score screen for the level just finished. Awake reads that level's rest time, yellow
 * box count and bonus count from PlayerPrefs under keys built from the stored level index,
 * computes the level score and keeps the higher of it and the stored best. Start then runs as a
 * coroutine that slides the panels in one by one, shows the new-best badge, and reveals one, two
 * or three rating icons by comparing the score with the stored good and excellent limits. It saves
 * that rating unless the stored one is higher. Update spins the new-best background while it is
 * shown, and canBack stays false until the sequence ends.
 */
using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Score panel calculate.
/// </summary>
[Serializable]
public class ScorePanelCalculate : MonoBehaviour
{
	public SpriteText levelNumber;
	public SpriteText levelScore;
	public SpriteText restTimeScoreCalc;
	public SpriteText yellowBoxScoreCalc;
	public SpriteText bonusScoreCalc;
	public UIPanel levelNamePanel;
	public UIPanel backgroundPanel;
	public UIPanel restTimeScorePanel;
	public UIPanel powerBoxScorePanel;
	public UIPanel bonusScorePanel;
	public UIPanel levelScorePanel;
	public UIPanel buttonPanel;
	public UIButton bad;
	public UIButton good;
	public UIButton excellent;
	public UIButton newScoreText;
	public UIButton newScoreTextBackround;
	public GameObject particleFX;
	public Transform badParticlePoint;
	public Transform goodParticlePoint;
	public Transform excellentParticlePoint;
	public AudioSource panelSlideSFX1;
	public AudioSource panelSlideSFX2;
	public AudioSource panelSlideSFX3;
	public AudioSource panelSlideSFX4;
	public AudioSource newScoreSFX;
	/// <summary>
	/// Points per unit: each whole second of rest time is worth 1000, each yellow box 500 and each
	/// bonus 100.
	/// </summary>
	private int restTimeValue = 1000;
	private int yellowBoxValue = 500;
	private int bonusValue = 100;
	private int restTimeCalculatedScore;
	private int yellowBoxCalculatedScore;
	private int bonusCalculatedScore;
	private int levelCalculatedScore;
	public int totalLevelCount;
	public UIButton nextLevelButton;
	private int savedLevelScore;
	private int savedlevelState;
	private int currentLevelState;
	private bool canAnimateRestText;
	private bool canAnimateYellowBox;
	private bool canAnimateBonus;
	private int restTimeCounter;
	private int yellowBoxCounter;
	private int bonusCounter;
	private int restTimeFloorCalc;
	private int goodScoreLimit;
	private int excellentScoreLimit;
	private int currentLevelIndex;
	private string restTimeValueSave;
	private string yellowBoxCountSave;
	private string bonusCountSave;
	private string levelFinalScoreSave;
	private string levelStateSave;
	private string goodScoreLimitSave;
	private string excellentScoreLimitSave;
	public bool canBack;
	
	public virtual void Awake()
	{
		canBack = false;
		Time.timeScale = 1;
		// PlayerPrefs returns 0 for a missing key, so an unset index reads as level 0 and builds
		// keys such as "Level0_finalScore".
		currentLevelIndex = PlayerPrefs.GetInt("currentLevelIndex");
		currentLevelState = 0;
		restTimeValueSave = "Level" + currentLevelIndex + "_restTimeValue";
		yellowBoxCountSave = "Level" + currentLevelIndex + "_yellowBoxCount";
		bonusCountSave = "Level" + currentLevelIndex + "_bonusCount";
		levelFinalScoreSave = "Level" + currentLevelIndex + "_finalScore";
		levelStateSave = "Level" + currentLevelIndex + "_State";
		goodScoreLimitSave = "Level" + currentLevelIndex + "_goodLimit";
		excellentScoreLimitSave = "Level" + currentLevelIndex + "_excellentLimit";
		savedLevelScore = PlayerPrefs.GetInt(levelFinalScoreSave);
		// Adding 0.5 before flooring rounds the saved rest time to the nearest whole second: 12.4
		// gives 12 and 12.5 gives 13.
		restTimeFloorCalc = (int)Mathf.Floor(PlayerPrefs.GetFloat(restTimeValueSave) + 0.5f);
		restTimeCalculatedScore = restTimeFloorCalc * restTimeValue;
		yellowBoxCalculatedScore = PlayerPrefs.GetInt(yellowBoxCountSave) * yellowBoxValue;
		bonusCalculatedScore = PlayerPrefs.GetInt(bonusCountSave) * bonusValue;
		// Example: 12 seconds, 3 yellow boxes and 7 bonuses give 12000 + 1500 + 700 = 14200.
		levelCalculatedScore = restTimeCalculatedScore + yellowBoxCalculatedScore + bonusCalculatedScore;
		goodScoreLimit = PlayerPrefs.GetInt(goodScoreLimitSave);
		excellentScoreLimit = PlayerPrefs.GetInt(excellentScoreLimitSave);
		// The stored best can only rise. savedLevelScore keeps the old best so Start can still
		// tell whether this run beat it.
		if (levelCalculatedScore > savedLevelScore)
			PlayerPrefs.SetInt(levelFinalScoreSave, levelCalculatedScore);
		else
			PlayerPrefs.SetInt(levelFinalScoreSave, savedLevelScore);
		// The score texts and rating icons stay hidden until Start reveals them in sequence.
		restTimeScoreCalc.gameObject.SetActive(false);
		yellowBoxScoreCalc.gameObject.SetActive(false);
		bonusScoreCalc.gameObject.SetActive(false);
		bad.gameObject.SetActive(false);
		good.gameObject.SetActive(false);
		excellent.gameObject.SetActive(false);
	}
	
	/// <summary>
	/// Each wait depends on Time.timeScale, which Awake resets to 1 so the sequence plays at normal
	/// speed.
	/// </summary>
	public virtual IEnumerator Start()
	{
		levelNumber.Text = Convert.ToString(currentLevelIndex);
		if (currentLevelIndex == totalLevelCount)
			nextLevelButton.SetControlState(UIButton.CONTROL_STATE.DISABLED);
		// The stored rating is read before any rating is written, so the comparisons below use the
		// best from earlier runs.
		savedlevelState = PlayerPrefs.GetInt(levelStateSave);
		yield return new WaitForSeconds(1);
		panelSlideSFX1.Play();
		restTimeScorePanel.StartTransition("Bring In Forward");
		levelNamePanel.StartTransition("Bring In Forward");
		yield return new WaitForSeconds(0.2f);
		canAnimateRestText = true;
		restTimeScoreCalc.gameObject.SetActive(true);
		restTimeScoreCalc.Text = Convert.ToString(restTimeCalculatedScore);
		panelSlideSFX2.Play();
		powerBoxScorePanel.StartTransition("Bring In Forward");
		yield return new WaitForSeconds(0.2f);
		canAnimateYellowBox = true;
		yellowBoxScoreCalc.gameObject.SetActive(true);
		yellowBoxScoreCalc.Text = Convert.ToString(yellowBoxCalculatedScore);
		panelSlideSFX3.Play();
		bonusScorePanel.StartTransition("Bring In Forward");
		yield return new WaitForSeconds(0.2f);
		canAnimateBonus = true;
		bonusScoreCalc.gameObject.SetActive(true);
		bonusScoreCalc.Text = Convert.ToString(bonusCalculatedScore);
		yield return new WaitForSeconds(0.5f);
		// The test is strictly greater, so tying the old best shows no badge.
		if (levelCalculatedScore > savedLevelScore)
		{
			newScoreText.gameObject.SetActive(true);
			newScoreTextBackround.gameObject.SetActive(true);
			newScoreSFX.Play();
		}
		else
		{
			newScoreText.gameObject.SetActive(false);
			newScoreTextBackround.gameObject.SetActive(false);
		}
		panelSlideSFX4.Play();
		levelScorePanel.StartTransition("Bring In Forward");
		levelScore.Text = Convert.ToString(levelCalculatedScore);
		yield return new WaitForSeconds(0.8f);
		// A score below the good limit earns rating 1 and shows only the first icon.
		if (levelCalculatedScore < goodScoreLimit)
		{
			bad.gameObject.SetActive(true);
			Instantiate(particleFX, badParticlePoint.gameObject.transform.position, 
				bad.gameObject.transform.rotation);
			currentLevelState = 1;
			if (currentLevelState >= savedlevelState)
				PlayerPrefs.SetInt(levelStateSave, 1);
			yield return new WaitForSeconds(0.4f);
		}
		// With limits of 10000 and 15000, the score 14200 falls here: the first and second icons
		// appear 0.4 seconds apart, and the rating is 2.
		if (levelCalculatedScore >= goodScoreLimit && levelCalculatedScore < excellentScoreLimit)
		{
			bad.gameObject.SetActive(true);
			Instantiate(particleFX, badParticlePoint.gameObject.transform.position, 
				bad.gameObject.transform.rotation);
			yield return new WaitForSeconds(0.4f);
			good.gameObject.SetActive(true);
			Instantiate(particleFX, goodParticlePoint.gameObject.transform.position, 
				bad.gameObject.transform.rotation);
			currentLevelState = 2;
			// The rating is written only when it is not below the stored one, so a worse run never
			// lowers a saved rating.
			if (currentLevelState >= savedlevelState)
				PlayerPrefs.SetInt(levelStateSave, 2);
		}
		// A score at or above the excellent limit reveals all three icons in turn and sets rating
		// 3.
		if (levelCalculatedScore >= excellentScoreLimit)
		{
			bad.gameObject.SetActive(true);
			Instantiate(particleFX, badParticlePoint.gameObject.transform.position, 
				bad.gameObject.transform.rotation);
			yield return new WaitForSeconds(0.4f);
			good.gameObject.SetActive(true);
			Instantiate(particleFX, goodParticlePoint.gameObject.transform.position, 
				bad.gameObject.transform.rotation);
			yield return new WaitForSeconds(0.4f);
			excellent.gameObject.SetActive(true);
			Instantiate(particleFX, excellentParticlePoint.gameObject.transform.position, 
				bad.gameObject.transform.rotation);
			currentLevelState = 3;
		if (currentLevelState >= savedlevelState)
			PlayerPrefs.SetInt(levelStateSave, 3);
		}
		yield return new WaitForSeconds(0.2f);
		buttonPanel.StartTransition("Bring In Forward");
		// Set last, so canBack is true only after the button panel has started its transition.
		canBack = true;
	}
	
	public virtual void Update()
	{
		// While the new-best background is shown, it turns about its z axis at 20 degrees per
		// second, whatever the frame rate.
		if (newScoreTextBackround.gameObject.activeSelf)
		{
			newScoreTextBackround.gameObject.transform.eulerAngles =
				new Vector3(newScoreTextBackround.gameObject.transform.eulerAngles.x,
					newScoreTextBackround.gameObject.transform.eulerAngles.y,
					newScoreTextBackround.gameObject.transform.eulerAngles.z + Time.deltaTime * 20);
		}
	}
}
