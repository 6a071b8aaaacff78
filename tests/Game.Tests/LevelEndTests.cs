// Jobs 15, 20 and 21: the level end, the score screen and the end-of-level menu.
using UnityEngine;
using Xunit;

/// <summary>
/// Covers the end of a run, the score scene and its menu; several tests write the prefs that a
/// later step or scene reads back.
/// </summary>
public class LevelEndTests : LevelTestsBase
{

	/// <summary>
	/// The run reaches the Distance trigger first and the Finish trigger second, and each is
	/// checked before moving on, because what Finish saves depends on the clock having stopped at
	/// Distance.
	/// </summary>
	[Fact]
	public void FinishingSavesTheRunUnlocksTheNextLevelAndOpensTheScore()
	{
		GP_CharacterController r = Level();
		Hit(r, "Nitro");
		Hit(r, "Bonus");
		Host.Run(0.6f);
		Scenes.RunTo(r.gameObject, GameObject.Find("Distance"));
		// At Distance the timer switch is off, the counter sound has stopped and boostSpeed is
		// back to 0, even though a nitro was picked up just before.
		Assert.False(r.timeOnOffTrigger || r.counterSFX.isPlaying);
		Assert.Equal(0f, r.boostSpeed);
		Host.Run(0.6f);
		Assert.True(Out(r.nitroPanel));
		// This is read after Distance, so its equality with the value saved at Finish shows the
		// clock did not move between the two triggers.
		float rest = Find<TimeCounter>().levelTimerOutValue;
		Scenes.RunTo(r.gameObject, GameObject.Find("Finish"));
		Assert.Equal(rest, PlayerPrefs.GetFloat("Level1_restTimeValue"));
		// One bonus and no yellow box were taken, so the counts are 1 and 0; finishing level 1
		// also unlocks level 2 and sets TutorialsDisable to 1.
		Assert.Equal(new[] { 1, 0, 1, 1 }, new[] { PlayerPrefs.GetInt("Level1_bonusCount"), PlayerPrefs.GetInt("Level1_yellowBoxCount"), PlayerPrefs.GetInt("Level2_Unlock"), PlayerPrefs.GetInt("TutorialsDisable") });
		// Finishing level 1 writes no sector key.
		Assert.False(PlayerPrefs.HasKey("Sector0IsActive"));
		Host.Step(1f / 60);
		Assert.Equal("Score", Application.loadedLevelName);

		// A ScoreLevelLoader created inside the score scene leaves that scene loaded after a
		// frame.
		Make<ScoreLevelLoader>();
		Host.Step(1f / 60);
		Assert.Equal("Score", Application.loadedLevelName);
	}

	/// <summary>
	/// Level 5 opens sector 1 and level 35 opens none; the loop checks sectors 0 to 7, so only the
	/// expected key may exist, or none at all when key is null.
	/// </summary>
	[Theory]
	[InlineData(5, "Sector1IsActive")]
	[InlineData(35, null)]
	public void SectorsOpenAtTheEndOfEveryFifthLevelUpToThirty(int level, string key)
	{
		GameObject settings = Make<PerLevelState>(s => s.currentLevel = level).gameObject;
		ActivateSectorPanel panel = Make<ActivateSectorPanel>(a => a.perLevelStateObject = settings);
		Host.Step(1f / 60);
		Host.Trigger("OnTriggerEnter", panel.gameObject, Scenes.Make("Runner", "Character"));
		for (int n = 0; n <= 7; n++) Assert.Equal("Sector" + n + "IsActive" == key, PlayerPrefs.HasKey("Sector" + n + "IsActive"));
	}

	[Fact]
	public void EndOfLevelStopsTheWarningAndFadesTheTheme()
	{
		EndOfLevelSoundFade fade = Make<EndOfLevelSoundFade>(f => { f.sceneThemeSFX = f.gameObject.AddComponent<AudioSource>(); f.closeToDeathSFX = new GameObject("Warning", typeof(AudioSource)).audio; });
		fade.closeToDeathSFX.Play();
		// A Death-tagged box stops the warning sound but leaves the theme at full volume; only the
		// Character-tagged runner starts the fade.
		Host.Trigger("OnTriggerEnter", fade.gameObject, Scenes.Make("Box", "Death"));
		Assert.False(fade.closeToDeathSFX.isPlaying);
		Assert.Equal(1f, fade.sceneThemeSFX.volume);
		// The runner's contact drops the theme to 0.9 at once, then it keeps falling: 0.5 after
		// another 0.45 s and silent within a further 0.5 s.
		Host.Trigger("OnTriggerEnter", fade.gameObject, Scenes.Make("Runner", "Character"));
		Assert.Equal(0.9f, fade.sceneThemeSFX.volume, 5);
		Host.Run(0.45f, 0.05f);
		Assert.Equal(0.5f, fade.sceneThemeSFX.volume, 5);
		Host.Run(0.5f, 0.05f);
		Assert.Equal(0f, fade.sceneThemeSFX.volume);
	}

	[Fact]
	public void FadesAndTutorialPanelsComeInWhenTold()
	{
		Level();
		Host.Run(0.6f);
		// The level opens with its fade-to-black panel coming in.
		Assert.True(In(Find<FadeToBlack>().fadeToBlackPanel));
		GameObject runner = Scenes.Make("Runner", "Character");
		// A forward-only panel comes in when the runner enters, while one marked both forward and
		// backward stays out.
		InGameTutorialPanel forward = Make<InGameTutorialPanel>(t => { Scenes.Wire(t); t.forward = true; });
		InGameTutorialPanel both = Make<InGameTutorialPanel>(t => { Scenes.Wire(t); t.forward = t.backward = true; });
		FinishFadeToBlackTrigger finish = Find<FinishFadeToBlackTrigger>();
		Host.Trigger("OnTriggerEnter", forward.gameObject, runner);
		Host.Trigger("OnTriggerEnter", both.gameObject, runner);
		// The finish fade ignores a Death-tagged box and waits for the runner.
		Host.Trigger("OnTriggerEnter", finish.gameObject, Scenes.Make("Box", "Death"));
		Host.Run(0.6f);
		Assert.True(In(forward.panel) && Out(both.panel) && Out(finish.fadeToBlackPanel));
		Host.Trigger("OnTriggerEnter", finish.gameObject, runner);
		Host.Run(0.6f);
		Assert.True(In(finish.fadeToBlackPanel));
		// Switching the same panel to backward-only makes the next entry take it out.
		forward.forward = false;
		forward.backward = true;
		Host.Trigger("OnTriggerEnter", forward.gameObject, runner);
		Host.Run(0.6f);
		Assert.True(Out(forward.panel));
	}

	/// <summary>
	/// Writes the prefs the score scene reads for a finished level, with 4 yellow boxes and 2
	/// bonuses fixed, then opens that scene and returns its calculator; level defaults to 3.
	/// </summary>
	static ScorePanelCalculate Score(float rest, int good, int excellent, int level = 3)
	{
		PlayerPrefs.SetInt("currentLevelIndex", level);
		PlayerPrefs.SetFloat("Level" + level + "_restTimeValue", rest);
		PlayerPrefs.SetInt("Level" + level + "_yellowBoxCount", 4);
		PlayerPrefs.SetInt("Level" + level + "_bonusCount", 2);
		PlayerPrefs.SetInt("Level" + level + "_goodLimit", good);
		PlayerPrefs.SetInt("Level" + level + "_excellentLimit", excellent);
		Open("Score");
		return Find<ScorePanelCalculate>();
	}

	[Fact]
	public void ScorePanelAddsUpTheRunAndRevealsItStepByStep()
	{
		ScorePanelCalculate s = Score(12.5f, 10000, 20000);
		// The total is saved before any time passes: 13000 for a rest of 12.5, 2000 for the 4
		// boxes and 200 for the 2 bonuses, 15200 in all.
		Assert.Equal(15200, PlayerPrefs.GetInt("Level3_finalScore"));
		// At 1 s only the level number is up; the figures and stars are still hidden.
		Host.Run(1);
		Assert.False(s.restTimeScoreCalc.gameObject.activeSelf || s.bad.gameObject.activeSelf);
		Assert.Equal("3", s.levelNumber.Text);
		Host.Run(1.2f);
		Assert.Equal(new[] { "13000", "2000", "200", "15200" }, new[] { s.restTimeScoreCalc.Text, s.yellowBoxScoreCalc.Text, s.bonusScoreCalc.Text, s.levelScore.Text });
		// No earlier finalScore exists, so the new-score badge shows, tilted.
		Assert.True(In(s.restTimeScorePanel) && s.newScoreTextBackround.gameObject.activeSelf && s.newScoreText.gameObject.activeSelf);
		Assert.True(s.newScoreTextBackround.transform.eulerAngles.z > 0);
		// Going back stays blocked until the stars have been revealed.
		Assert.False(s.canBack);
		Host.Run(1.9f);
		// 15200 lies between the good limit of 10000 and the excellent limit of 20000, so two
		// stars show and grade 2 is saved.
		Assert.True(s.bad.gameObject.activeSelf && s.good.gameObject.activeSelf && !s.excellent.gameObject.activeSelf);
		Assert.Equal(2, PlayerPrefs.GetInt("Level3_State"));
		Assert.True(s.canBack && In(s.levelScorePanel) && In(s.buttonPanel));
		Assert.Equal(UIButton.CONTROL_STATE.NORMAL, s.nextLevelButton.controlState);
	}

	/// <summary>
	/// A total of 15200 below a good limit of 20000 earns one star; with an excellent limit of
	/// exactly 15200 it earns three, so reaching a limit is enough.
	/// </summary>
	[Theory]
	[InlineData(20000, 30000, 1)]
	[InlineData(5000, 15200, 3)]
	public void StarsFollowTheLimits(int good, int excellent, int stars)
	{
		ScorePanelCalculate s = Score(12.5f, good, excellent);
		Host.Run(4);
		Assert.Equal(new[] { true, stars > 1, stars > 2 }, new[] { s.bad.gameObject.activeSelf, s.good.gameObject.activeSelf, s.excellent.gameObject.activeSelf });
		Assert.Equal(stars, PlayerPrefs.GetInt("Level3_State"));
		Assert.True(s.canBack);
	}

	/// <summary>
	/// A previous best of 15200 with grade 3 is kept over this run; with a rest of 0.4 the total is
	/// just the 2000 + 200 from boxes and bonuses.
	/// </summary>
	[Fact]
	public void BestScoreAndGradeAreKeptAndTheLastLevelHasNoNext()
	{
		PlayerPrefs.SetInt("Level35_finalScore", 15200);
		PlayerPrefs.SetInt("Level35_State", 3);
		ScorePanelCalculate s = Score(0.4f, 10000, 20000, 35);
		Host.Run(4);
		Assert.Equal(15200, PlayerPrefs.GetInt("Level35_finalScore"));
		Assert.Equal(3, PlayerPrefs.GetInt("Level35_State"));
		Assert.Equal("2200", s.levelScore.Text);
		Assert.False(s.newScoreText.gameObject.activeSelf || s.newScoreTextBackround.gameObject.activeSelf);
		// Level 35 has no next level, so its button is disabled.
		Assert.Equal(UIButton.CONTROL_STATE.DISABLED, s.nextLevelButton.controlState);
	}

	[Fact]
	public void EndMenuLoadsTheNextLevelOrRestartsASecondLater()
	{
		Score(12.5f, 0, 0, 2);
		Host.Step(1f / 60);
		MenuTrigger menu = Find<MenuTrigger>();
		menu.CallLevel();
		// The next level number shows at once, but the load waits a second: the score scene is
		// still loaded at 0.95 s and Level_3 by 1 s.
		Assert.Equal("3", menu.nextLevelNumber.Text);
		Host.Run(0.95f);
		Assert.Equal("Score", Application.loadedLevelName);
		Host.Run(0.05f);
		Assert.Equal("Level_3", Application.loadedLevelName);

		Score(12.5f, 0, 0, 2);
		Host.Step(1f / 60);
		// Restart reloads the finished level 2 after the same second.
		Find<MenuTrigger>().RestartLevel();
		Host.Run(1);
		Assert.Equal("Level_2", Application.loadedLevelName);
	}

	[Fact]
	public void BackKeyGoesToTheMenuOnlyOnceTheScoreIsShownAndNoLevelIsLoading()
	{
		Score(12.5f, 0, 0);
		// Escape pressed before the score has been revealed is ignored.
		Host.PressKey(KeyCode.Escape);
		Host.Run(1.2f);
		Assert.Equal("Score", Application.loadedLevelName);
		Host.Run(3);
		// After the reveal, Escape loads the main menu within about a second.
		Host.PressKey(KeyCode.Escape);
		Host.Run(1.05f);
		Assert.Equal("MainMenu", Application.loadedLevelName);

		Score(12.5f, 0, 0);
		Host.Run(4);
		// Once the next level has been requested, Escape does not interrupt it, and level 3's next
		// level, Level_4, still loads.
		Find<MenuTrigger>().CallLevel();
		Host.PressKey(KeyCode.Escape);
		Host.Run(1.05f);
		Assert.Equal("Level_4", Application.loadedLevelName);
	}
}
