// Jobs 10 to 14 and 16: running, pickups, the timer and HUD, death, the pause menu and sounds.
using UnityEngine;
using Xunit;

/// <summary>
/// Base for the level tests: one call opens a level, another fires a pickup or obstacle at the
/// runner.
/// </summary>
public class LevelTestsBase : EngineTest
{
	/// <summary>
	/// Opens Level_n and runs one frame before returning the scene's controller, so every test
	/// starts with a frame already run.
	/// </summary>
	protected static GP_CharacterController Level(int n = 1)
	{
		Open("Level_" + n);
		Host.Step(1f / 60);
		return Find<GP_CharacterController>();
	}
	/// <summary>
	/// Makes a fresh object whose name and tag are both tag, then sends the trigger message to the
	/// runner as if it had touched that object; the object is returned for later checks.
	/// </summary>
	protected static GameObject Hit(GP_CharacterController runner, string tag, string message = "OnTriggerEnter")
	{
		GameObject thing = Scenes.Make(tag, tag);
		Host.Trigger(message, runner.gameObject, thing);
		return thing;
	}
}

public class LevelTests : LevelTestsBase
{
	/// <summary>
	/// The runner's forward progress along z.
	/// </summary>
	static float Z(GP_CharacterController r) { return r.transform.position.z; }

	[Fact]
	public void RunnerRunsReplaysTheRunClipAndSwipesJumpAndSlide()
	{
		GP_CharacterController r = Level();
		Animation anim = r.character.animation;
		float z = Z(r);
		Host.Run(1.5f);
		// 15 units in 1.5 s means the runner covers 10 units a second at normal speed.
		Assert.Equal(z + 15, Z(r), 2);
		Assert.True(anim.IsPlaying("run"));
		// Swipe(x, y): an upward swipe jumps and a downward one slides, with 1.1 s between them so
		// each move finishes before the next.
		Scenes.Swipe(0, 100);
		Assert.True(anim.IsPlaying("jump") && r.jumpSFX.isPlaying);
		Host.Run(1.1f);
		Scenes.Swipe(0, -100);
		Assert.True(anim.IsPlaying("slide") && r.slideSFX.isPlaying);
		Host.Run(1.1f);
		// On level 1 a side swipe returns to running and leaves the runner on wall 0.
		Scenes.Swipe(100, 0);
		Assert.True(anim.IsPlaying("run") && r.currentWall == 0);
	}

	[Fact]
	public void MovesOffInTheLevelDoNothing()
	{
		Open("Level_1");
		// The move flags are cleared after the scene opens but before its first frame; after that,
		// up and down swipes leave the run clip playing and play no move sound.
		PlayerPrefs.SetInt("JumpOn", 0);
		PlayerPrefs.SetInt("SlideOn", 0);
		GP_CharacterController r = Find<GP_CharacterController>();
		Host.Step(1f / 60);
		Scenes.Swipe(0, 100);
		Scenes.Swipe(0, -100);
		Assert.True(r.character.animation.IsPlaying("run"));
		Assert.False(r.jumpSFX.isPlaying || r.slideSFX.isPlaying);
	}

	[Fact]
	public void SideSwipesSwitchWallsWhereGravityIsOn()
	{
		// Level 2 allows wall switching: a right swipe plays rightjump, sets wall 1 and turns
		// gravity toward +x.
		GP_CharacterController r = Level(2);
		Scenes.Swipe(100, 0);
		Assert.True(r.character.animation.IsPlaying("rightjump") && r.wallJumpSFX.isPlaying);
		Assert.Equal(1, r.currentWall);
		Assert.Equal(10f, Physics.gravity.x);
		Host.Run(0.8f);
		// After 0.8 s the runner has rolled 90 degrees onto the wall.
		Assert.Equal(90f, r.transform.eulerAngles.z, 2);
		Scenes.Swipe(-100, 0);
		Assert.Equal(0, r.currentWall);
		// A left swipe returns to wall 0 with gravity back along -y.
		Assert.Equal(-10f, Physics.gravity.y);
		Host.Run(0.8f);
		// The roll back ends near 0 degrees, which eulerAngles may report as 359.9 or 0.1; adding
		// 1 and wrapping at 360 puts both in the range 0 to 2.
		Assert.True(Mathf.Repeat(r.transform.eulerAngles.z + 1, 360) < 2);
	}

	[Fact]
	public void PerLevelStateWritesMoveFlagsAndLimits()
	{
		// The move flags are written as soon as the component is created: only jumping was set, so
		// slide 0, jump 1 and gravity 0.
		Make<PerLevelState>(s => { s.currentLevel = 3; s.jumping = true; s.good = 100; s.excellent = 200; });
		Assert.Equal(new[] { 0, 1, 0 }, new[] { PlayerPrefs.GetInt("SlideOn"), PlayerPrefs.GetInt("JumpOn"), PlayerPrefs.GetInt("GravityOn") });
		// The limits and the current level index appear only after the first frame.
		Host.Step(1f / 60);
		Assert.Equal(new[] { 100, 200, 3 }, new[] { PlayerPrefs.GetInt("Level3_goodLimit"), PlayerPrefs.GetInt("Level3_excellentLimit"), PlayerPrefs.GetInt("currentLevelIndex") });
		// A level 4 state with no flags set turns all three moves on.
		Make<PerLevelState>(s => s.currentLevel = 4);
		Assert.Equal(new[] { 1, 1, 1 }, new[] { PlayerPrefs.GetInt("SlideOn"), PlayerPrefs.GetInt("JumpOn"), PlayerPrefs.GetInt("GravityOn") });
	}

	[Fact]
	public void PickupsCountAndYellowBoxesNeedASlideOrAGhost()
	{
		GP_CharacterController r = Level();
		Hit(r, "Bonus");
		Hit(r, "RedLine");
		// While sliding, a Death hit counts as a yellow box instead of killing.
		Scenes.Swipe(0, -100);
		Hit(r, "Death");
		Assert.Equal(new[] { 1, 1, 1, 0 }, new[] { r.bonusObjectCount, r.redLineCount, r.yellowBoxTriggerCountReal, r.deathTrigger });
		// Once the slide ends, the ghost runner lets a Death hit count as a second box and a
		// StaticDeath pass without harm.
		Host.Run(1.1f);
		Hit(r, "GhostRunner");
		Hit(r, "Death");
		Hit(r, "StaticDeath");
		Host.Run(0.6f);
		Assert.True(r.ghostRunnerActive && In(r.ghostRunnerPanel));
		Assert.Equal(2, r.yellowBoxTriggerCountReal);
		// The ghost is still on 0.6 s after pickup and gone by 5.6 s.
		Host.Run(5);
		Assert.True(!r.ghostRunnerActive && Out(r.ghostRunnerPanel));

		// With neither slide nor ghost a Death hit kills: death clip, time scale 0.7 and the timer
		// switched off.
		Hit(r, "Death");
		Assert.True(r.character.animation.IsPlaying("death"));
		Assert.Equal(0.7f, Time.timeScale);
		Assert.False(r.timeOnOffTrigger);
		Host.Step(1f / 60);
		float z = Z(r);
		Host.Run(0.5f);
		// Measured one frame after the death, the position then stays the same for the next 0.5 s.
		Assert.Equal(z, Z(r));
		Assert.Equal(1, r.deathTrigger);
	}

	[Theory]
	[InlineData("StaticDeath")]
	[InlineData("ElectricalDeath")]
	public void ObstaclesKillUnlessGhostOrGodMode(string tag)
	{
		// God mode and the ghost each prevent the kill; the third hit, with both off, kills and
		// stops the counter sound.
		GP_CharacterController r = Level();
		r.godMode = true;
		Hit(r, tag);
		Assert.Equal(0, r.deathTrigger);
		r.godMode = false;
		r.ghostRunnerActive = true;
		Hit(r, tag);
		Assert.Equal(0, r.deathTrigger);
		r.ghostRunnerActive = false;
		Hit(r, tag);
		Assert.Equal(1, r.deathTrigger);
		Assert.True(r.character.animation.IsPlaying("death") && !r.counterSFX.isPlaying);
	}

	[Fact]
	public void NitroBoostsAndCarriesItsEffectsForItsTime()
	{
		GP_CharacterController r = Level();
		Hit(r, "Nitro");
		Host.Step(1f / 60);
		// Normal speed is 10; nitro raises it to 23 and speeds the run clip up to 1.1.
		Assert.Equal(23f, r.currentSpeed);
		GameObject flame = GameObject.Find("NitroFX"), streak = GameObject.Find("NitroLightStreak");
		// The flame follows the root joint and the streak follows the runner.
		Assert.Equal(r.rootJoint, flame.transform.parent);
		Assert.Equal(r.transform, streak.transform.parent);
		Assert.Equal(1.1f, r.character.animation["run"].speed);
		Host.Run(0.6f);
		Assert.True(In(r.nitroPanel));
		// A second nitro during the boost leaves the first effects behind and runs a full time again.
		flame.name = streak.name = "First";
		Host.Run(2.4f);
		// The second nitro comes 3 s after the first; the earlier renaming makes the
		// GameObject.Find calls below pick up only the newly spawned pair.
		Hit(r, "Nitro");
		Host.Step(1f / 60);
		Assert.True(flame.transform.parent == null && streak.transform.parent == null && !streak.particleEmitter.emit);
		flame = GameObject.Find("NitroFX");
		streak = GameObject.Find("NitroLightStreak");
		// Speed is still 23 at 4.8 s after the second pickup, so that pickup restarted the full
		// time; by 5.6 s speed is back to 10 and the effects are detached.
		Host.Run(4.8f);
		Assert.Equal(23f, r.currentSpeed);
		Assert.Equal(r.rootJoint, flame.transform.parent);
		Host.Run(0.8f);
		Assert.Equal(10f, r.currentSpeed);
		Assert.True(flame.transform.parent == null && streak.transform.parent == null && !streak.particleEmitter.emit);
		Assert.True(Out(r.nitroPanel));
	}

	[Fact]
	public void TimeStopperHoldsTheTimerForItsTime()
	{
		GP_CharacterController r = Level();
		TimeCounter timer = Find<TimeCounter>();
		Hit(r, "TimeStopper");
		Host.Step(1f / 60);
		// The value is held from one frame after the pickup and must not change for 4.5 s, while
		// the time-stopper panel replaces the score panel.
		float held = timer.levelTimerOutValue;
		Host.Run(4.5f);
		Assert.Equal(held, timer.levelTimerOutValue);
		Assert.True(In(r.timeStopperPanel) && Out(r.scoreTextPanel));
		// By 6 s the stopper has ended, the clock runs again with its counter sound and the panels
		// swap back.
		Host.Run(1.5f);
		Assert.True(timer.levelTimerOutValue < held && r.counterSFX.isPlaying);
		Assert.True(Out(r.timeStopperPanel) && In(r.scoreTextPanel));
	}

	[Fact]
	public void BonusMagnetPullsPickupsInRangeWhileOn()
	{
		GP_CharacterController r = Level();
		// The scene's bonus sits at z 20; the runner is advanced frame by frame to 15.5, which is
		// near the bonus but not touching it, and the bonus has not moved.
		GameObject bonus = GameObject.Find("Bonus");
		while (Z(r) < 15.5f) Host.Step(1f / 60);
		Assert.Equal(20f, bonus.transform.position.z);
		Hit(r, "BonusMagnet");
		Host.Run(0.6f);
		Assert.True(r.bonusMagnetActive && In(r.bonusMagnetPanel));
		// With the magnet on, the bonus is drawn to within one unit ahead of the runner.
		Assert.True(bonus.transform.position.z < Z(r) + 1);
		Host.Run(5);
		Assert.False(r.bonusMagnetActive);
		Assert.True(Out(r.bonusMagnetPanel));
		// A pickup the magnet has moved keeps flying to the character after the magnet ends.
		Assert.Equal(r.character.transform.position.z, bonus.transform.position.z, 3);
	}

	[Fact]
	public void PickupEffectsSpawnAndRemoveTheirObjects()
	{
		GP_CharacterController r = Level();
		GameObject bonus = GameObject.Find("Bonus"), box = GameObject.Find("YellowBox");
		// Sliding lets the yellow box be taken instead of killing.
		Scenes.Swipe(0, -100);
		Host.Trigger("OnTriggerEnter", r.gameObject, bonus);
		Host.Trigger("OnTriggerEnter", r.gameObject, box);
		// The box's debris emitter gets a z velocity of 10 at once; on the next frame both pickups
		// are gone and their effects have spawned.
		Assert.Equal(10f, box.GetComponent<BoxExplosionCheck>().boxParticleFX.worldVelocity.z);
		Host.Step(1f / 60);
		Assert.True(bonus == null && box == null);
		// BonusFX appears at the bonus's z of 20.
		Assert.Equal(20f, GameObject.Find("BonusFX").transform.position.z);
		Assert.Equal(40f, GameObject.Find("BoxExplosionFX").transform.position.z);

		Host.Run(1.1f);
		// A debris emitter moving at the check's velocityZ of 7 is stopped to 0 when the runner
		// touches the check.
		BoxExplosionCheck debris = Make<BoxExplosionCheck>(c => { c.characterPivot = r.character; c.boxParticleFX = r.gameObject.AddComponent<ParticleEmitter>(); c.velocityZ = 7; });
		debris.boxParticleFX.worldVelocity = new Vector3(0, 0, 7);
		Host.Trigger("OnTriggerEnter", debris.gameObject, r.gameObject);
		Assert.Equal(0f, debris.boxParticleFX.worldVelocity.z);

		GameObject shell = Scenes.Make("Shell", "Untagged", 60);
		// Touching it spawns ShellFX at the z of its feature object (60) and destroys that object.
		BonusFeaturesExplosion feature = Make<BonusFeaturesExplosion>(c => { c.explosionPrefab = Host.Prefab("ShellFX").transform; c.explosionBonusFeature = shell; });
		RedLinePenalty red = Make<RedLinePenalty>(c => { c.redLinePenaltyFX = Host.Prefab("RedFX").transform; c.redObject = Scenes.Make("Red", "RedLine", 33); });
		// The red object sits at (5, 7, 33), but its effect keeps only the z of 33 and appears at
		// x 0, y 2.
		red.redObject.transform.position = new Vector3(5, 7, 33);
		Host.Trigger("OnTriggerEnter", feature.gameObject, r.gameObject);
		Host.Trigger("OnTriggerEnter", red.gameObject, r.gameObject);
		Host.Step(1f / 60);
		Assert.True(shell == null);
		Assert.Equal(60f, GameObject.Find("ShellFX").transform.position.z);
		Assert.Equal("(0.0, 2.0, 33.0)", GameObject.Find("RedFX").transform.position.ToString());

		GameObject lamp = new GameObject("Lamp", typeof(Light), typeof(Animation));
		lamp.GetComponent<Light>().intensity = 1;
		// The explosion plays its light clip while the light is lit and removes itself once the
		// intensity reaches 0.
		Explosion blast = Make<Explosion>(c => { c.explosionLight = lamp.GetComponent<Light>(); });
		blast.explosion = blast.gameObject;
		Host.Step(1f / 60);
		Assert.True(blast && lamp.animation.IsPlaying("LigtExplosionBoxFaloff"));
		lamp.GetComponent<Light>().intensity = 0;
		Host.Step(1f / 60);
		Assert.True(blast == null);
	}

	[Fact]
	public void TimerCountsDownWithBonusesAndPenaltiesThenKills()
	{
		Open("Level_1");
		GP_CharacterController r = Find<GP_CharacterController>();
		TimeCounter timer = Find<TimeCounter>();
		// A quarter-second step comes first; after 10 s in all, with three bonuses and one red
		// line, the clock reads 0:54.00.
		Host.Step(0.25f);
		for (int i = 0; i < 3; i++) Hit(r, "Bonus");
		Hit(r, "RedLine");
		Host.Run(9.75f, 0.25f);
		Assert.Equal(new[] { "0", "54", "00" }, new[] { timer.counterMinutes.Text, timer.counterSeconds.Text, timer.counterMiliSeconds.Text });

		Open("Level_1");
		// The level time is cut to 1 s before the first frame.
		Find<PerLevelState>().levelTime = 1;
		r = Find<GP_CharacterController>();
		Host.Run(1.1f);
		Assert.Equal("00", Find<TimeCounter>().counterSeconds.Text);
		// Once the clock reads zero a bonus is no longer counted; the next frame plays the
		// time-death clip and sound and records the death.
		Hit(r, "Bonus");
		Assert.Equal(0, r.bonusObjectCount);
		Host.Step(1f / 60);
		Assert.True(r.character.animation.IsPlaying("timedeath") && r.timeDeathSFX.isPlaying);
		Assert.Equal(1, r.deathTrigger);
	}

	[Fact]
	public void ScoreRunsFromTwoSecondsWhileTheRunnerMoves()
	{
		GP_CharacterController r = Level();
		ScoreText score = Find<ScoreText>();
		// The score stays 0 for the first 2 s, then rises by 3 each 1/60 s frame, and its text
		// mirrors it.
		Host.Run(1.9f);
		Assert.Equal(0f, score.score);
		Host.Run(0.2f);
		float before = score.score;
		Host.Step(1f / 60);
		Assert.Equal(before + 3, score.score);
		Assert.Equal(score.score.ToString(), score.scoreText.Text);
		Hit(r, "Death");
		// From 0.1 s after a death the score stops rising.
		Host.Run(0.1f);
		before = score.score;
		Host.Run(0.5f);
		Assert.Equal(before, score.score);
	}

	[Fact]
	public void HudShowsCountsPowerUpSecondsAndProgress()
	{
		GP_CharacterController r = Level();
		BonusFeaturesText features = Find<BonusFeaturesText>();
		KosanAdamIkon progress = Find<KosanAdamIkon>();
		Host.Run(1);
		// The progress icon's x offset is z × 52 / 70, for example 26 at z 35, and it reads 52
		// once the runner is past z 75.
		Assert.Equal(Z(r) * 52 / 70, progress.kosanAdamikon.offset.x, 1);
		Hit(r, "Bonus");
		Scenes.Swipe(0, -100);
		Hit(r, "Death");
		Hit(r, "Nitro");
		Host.Run(1.5f);
		Assert.Equal("1", Find<BonusCountText>().bonusScoreText.Text);
		Assert.Equal("1", Find<YellowBoxCountText>().yellowBoxScoreText.Text);
		// 1.5 s into the nitro its counter reads 4 and the ghost counter reads 0.
		Assert.Equal(new[] { "4", "0" }, new[] { features.nitroTimeText.Text, features.ghostRunnerTimeText.Text });
		Assert.False(features.beepSFX.isPlaying);
		// The beep starts between 1.5 and 3.1 s after the nitro pickup, and it plays again within
		// a second of being stopped.
		Host.Run(1.6f);
		Assert.True(features.beepSFX.isPlaying);
		features.beepSFX.Stop();
		Host.Run(1);
		Assert.True(features.beepSFX.isPlaying);
		while (Z(r) < 75) Host.Step(1f / 60);
		Assert.Equal(52f, progress.kosanAdamikon.offset.x);
	}

	[Fact]
	public void FadersWarnNearTimeOutAndFadeInAfterDeath()
	{
		Open("Level_1");
		// With 6 s on the clock the warning starts between 0.9 and 1.1 s in, when about 5 s
		// remain; its GUI overlay starts fully transparent.
		Find<PerLevelState>().levelTime = 6;
		GP_CharacterController r = Find<GP_CharacterController>();
		FaderCloseToDeath warning = Find<FaderCloseToDeath>();
		Host.Run(0.9f);
		Assert.False(warning.closeToDeathSFX.isPlaying);
		Assert.Equal(0f, GUI.color.a);
		Host.Run(0.2f);
		Assert.True(warning.closeToDeathSFX.isPlaying && GUI.depth == 1);
		// A bonus stops the warning on the next frame and clears playedSFX.
		Hit(r, "Bonus");
		Host.Step(1f / 60);
		Assert.False(warning.closeToDeathSFX.isPlaying || warning.playedSFX);

		// A death fades the overlay in to above half alpha within 1.5 s.
		Hit(r, "StaticDeath");
		Host.Run(1.5f);
		Assert.True(GUI.color.a > 0.5f);
	}

	[Fact]
	public void AfterADeathTheRestartPanelsComeInAndRestartReloads()
	{
		GP_CharacterController r = Level();
		TapRestartButton restart = Find<TapRestartButton>();
		Hit(r, "Death");
		// The restart panel is still out 1.3 s after the death and in by 2.2 s, along with its
		// darkening panel and main-menu panel.
		Host.Run(1.3f);
		Assert.True(Out(restart.tapRestartPanel));
		Host.Run(0.9f);
		Assert.True(In(restart.tapRestartPanel) && In(restart.panelKarartma) && In(restart.mainMenuButtonPanel));
		restart.tapRestartPanel.StartTransition("Dismiss Back");
		Host.Run(0.6f);
		Assert.True(Out(restart.tapRestartPanel));
		// CallLevel reloads Level_1 on the next frame, destroying the old runner.
		Find<RestartLevelTrigger>().CallLevel();
		Host.Step(1f / 60);
		Assert.True(r == null && Application.loadedLevelName == "Level_1");
	}

	[Fact]
	public void EscapePausesAndResumesWithThePanel()
	{
		GP_CharacterController r = Level();
		PauseMenuInvoke pause = Find<PauseMenuInvoke>();
		AudioSource theme = GameObject.Find("Theme").audio;
		Escape();
		// One frame after Escape the game is still running; the pause takes effect once the panel
		// has come in.
		Host.Step(1f / 60);
		Assert.Equal(1f, Time.timeScale);
		Host.Run(0.6f);
		Assert.True(In(pause.pauseMenuPanel) && In(pause.arkaKarartmaPanel));
		Assert.Equal(0f, Time.timeScale);
		// While paused the time scale is 0, the theme and effect sounds are muted and the runner
		// holds its place.
		Assert.True(theme.mute && r.jumpSFX.mute);
		float z = Z(r);
		Host.Run(0.5f);
		Assert.Equal(z, Z(r));
		// A second Escape takes the panels out and restores time and sound, and the runner moves
		// on.
		Escape();
		Host.Run(0.6f);
		Assert.True(Out(pause.pauseMenuPanel) && Out(pause.arkaKarartmaPanel));
		Assert.Equal(1f, Time.timeScale);
		Assert.False(theme.mute || r.jumpSFX.mute);
		Host.Run(0.1f);
		Assert.True(Z(r) > z);
	}

	[Fact]
	public void PauseOptionsAndButtons()
	{
		GP_CharacterController r = Level();
		PauseMenuInvoke pause = Find<PauseMenuInvoke>();
		TimeCounter timer = Find<TimeCounter>();
		Escape();
		Host.Run(0.6f);
		float z = Z(r), held = timer.levelTimerOutValue;
		// Opening options moves the pause panel out forward while the game stays frozen, clock
		// included.
		pause.OptionMenuBringIn();
		Host.Run(1);
		Assert.True(In(pause.optionsMenuPanel) && OutForward(pause.pauseMenuPanel));
		Assert.True(Time.timeScale == 0 && Z(r) == z && timer.levelTimerOutValue == held);
		// Escape steps back one level at a time: from options to the pause menu, then from the
		// pause menu back to play.
		Escape();
		Host.Run(0.6f);
		Assert.True(Out(pause.optionsMenuPanel) && In(pause.pauseMenuPanel) && Time.timeScale == 0);
		Escape();
		Host.Run(0.6f);
		Assert.True(Out(pause.pauseMenuPanel) && Time.timeScale == 1);
		Host.Run(0.1f);
		Assert.True(Z(r) > z && timer.levelTimerOutValue < held);
		// Restart sets the time scale back to 1 at once, and the level reloads on the next frame.
		pause.RestartLevel();
		Assert.Equal(1f, Time.timeScale);
		Host.Step(1f / 60);
		Assert.Equal("Level_1", Application.loadedLevelName);
		Host.Step(1f / 60);
		// Both quit calls load the main menu on the next frame.
		Find<PauseMenuInvoke>().QuitToMainMenu();
		Host.Step(1f / 60);
		Assert.Equal("MainMenu", Application.loadedLevelName);
		Open("Level_1");
		Host.Step(1f / 60);
		Find<PauseMenuInvoke>().CallMainMenu();
		Host.Step(1f / 60);
		Assert.Equal("MainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void PauseKeepsMutedMusicAndShowsNoPanelAfterDeathOrNearTimeOut()
	{
		PlayerPrefs.SetInt("GameSoundMute", 1);
		Open("Level_1");
		// With the music muted in prefs and 1 s on the clock, the level is near time-out by 0.6 s,
		// so Escape mutes the sounds but brings in no panel.
		Find<PerLevelState>().levelTime = 1;
		GP_CharacterController r = Find<GP_CharacterController>();
		PauseMenuInvoke pause = Find<PauseMenuInvoke>();
		AudioSource theme = GameObject.Find("Theme").audio;
		Host.Run(0.6f);
		Escape();
		Host.Run(0.6f);
		Assert.True(Out(pause.pauseMenuPanel) && r.jumpSFX.mute && theme.mute);
		// Resuming unmutes the effects, while the theme keeps its saved mute.
		pause.ResumeGame();
		Assert.True(theme.mute && !r.jumpSFX.mute);

		r = Level();
		pause = Find<PauseMenuInvoke>();
		// After a death, Escape brings in no pause panel either.
		Hit(r, "Death");
		Escape();
		Host.Run(0.6f);
		Assert.True(Out(pause.pauseMenuPanel));
	}

	[Fact]
	public void CharacterSoundsPlayForWhatTheRunnerMeets()
	{
		CharacterSoundFX fx = Make<CharacterSoundFX>(c => Scenes.Wire(c));
		Host.Step(1f / 60);
		foreach (string tag in new[] { "StaticDeath", "ElectricalDeath", "Distance", "Death", "Bonus", "Nitro" })
			Host.Trigger("OnTriggerEnter", fx.gameObject, Scenes.Make(tag, tag));
		Assert.True(fx.crashSFX.isPlaying && fx.characterLastBreathSFX.isPlaying && fx.electricalDeathSFX.isPlaying && fx.endOfLevelSFX.isPlaying);
		// The first Death plays one of the two yellow-box sounds, and the second Death leaves both
		// playing.
		Assert.True(fx.yellowBoxSFX1.isPlaying ^ fx.yellowBoxSFX2.isPlaying);
		Assert.True(fx.bonusSFX1.isPlaying && fx.nitroSFX.isPlaying && fx.bonusFeaturesPanelBeepSFX.isPlaying);
		Host.Trigger("OnTriggerEnter", fx.gameObject, Scenes.Make("Death", "Death"));
		Assert.True(fx.yellowBoxSFX1.isPlaying && fx.yellowBoxSFX2.isPlaying);
		// Once stopped, the crash, electrical-death and end-of-level sounds do not replay for a
		// repeat of the same tags.
		fx.crashSFX.Stop();
		fx.electricalDeathSFX.Stop();
		fx.endOfLevelSFX.Stop();
		foreach (string tag in new[] { "StaticDeath", "ElectricalDeath", "Distance" })
			Host.Trigger("OnTriggerEnter", fx.gameObject, Scenes.Make(tag, tag));
		Assert.False(fx.crashSFX.isPlaying || fx.electricalDeathSFX.isPlaying || fx.endOfLevelSFX.isPlaying);

		CharacterSoundFX ghost = Make<CharacterSoundFX>(c => Scenes.Wire(c));
		// While the ghost sound plays, a StaticDeath hit makes no crash sound.
		ghost.ghostRunnerSFX.Play();
		Host.Trigger("OnTriggerEnter", ghost.gameObject, Scenes.Make("StaticDeath", "StaticDeath"));
		Assert.False(ghost.crashSFX.isPlaying);
	}

	[Fact]
	public void TriggeredSoundsLoopWhileInsideAndBoxesSoundOnContact()
	{
		// The zone's sound, playing when the zone is created, has stopped after its first frame.
		SoundTrigger zone = Make<SoundTrigger>(c => c.gameObject.AddComponent<AudioSource>().Play());
		Host.Step(1f / 60);
		Assert.False(zone.gameObject.audio.isPlaying);
		GameObject runner = Scenes.Make("Runner", "Character");
		Host.Trigger("OnTriggerEnter", zone.gameObject, runner);
		// While the runner is inside, the sound plays on a loop; leaving stops it.
		Host.Run(2);
		Assert.True(zone.gameObject.audio.isPlaying && zone.gameObject.audio.loop);
		Host.Trigger("OnTriggerExit", zone.gameObject, runner);
		Assert.False(zone.gameObject.audio.isPlaying);

		YellowBoxCollisionSFX box = Make<YellowBoxCollisionSFX>(c => c.boxCollisionSFX = c.gameObject.AddComponent<AudioSource>());
		// The box sound plays when the runner collides with the box.
		Host.Collide(box.gameObject, runner, 2);
		Assert.True(box.boxCollisionSFX.isPlaying);
	}
}
