// Jobs 1 to 9: the loading screen, ads and the main menu.
using System;
using Chartboost;
using Prime31;
using UnityEngine;
using Xunit;

public class MenuTests : EngineTest
{

	[Fact]
	public void LoadingScreenOpensMainMenuAfterThreeSecondsKeepingOnlyKeptObjects()
	{
		// Quality is set to 3 first so that the Loading scene's drop to 0 can be seen.
		QualitySettings.SetQualityLevel(3);
		Open("Loading");
		GameObject ads = Go("Ads");
		// The loading scene holds for 3 s: it is still Loading at 2.9 s and MainMenu by 3.1 s.
		Host.Run(2.9f);
		Assert.Equal("Loading", Application.loadedLevelName);
		Assert.Equal(0, QualitySettings.GetQualityLevel());
		Host.Run(0.2f);
		Assert.Equal("MainMenu", Application.loadedLevelName);
		// SFX and MenuMusic survive the scene change; the ads object and the loading objects do
		// not.
		Assert.True(Go("SFX") && Go("MenuMusic"));
		Assert.True(ads == null && Go("Loading") == null);
	}

	/// <summary>
	/// Counts Chartboost interstitial load failures in slot 0 and AdMob failures in slot 1 while
	/// run executes; the finally block removes both handlers, so they stop counting once run
	/// returns or throws.
	/// </summary>
	static int[] CountFailures(Action run)
	{
		int[] failures = new int[2];
		Action<string, CBManager.CBImpressionError> cb = (l, e) => failures[0]++;
		Action<string> admob = e => failures[1]++;
		CBManager.didFailToLoadInterstitialEvent += cb;
		AdMobAndroidManager.interstitialFailedToReceiveAdEvent += admob;
		try { run(); }
		finally { CBManager.didFailToLoadInterstitialEvent -= cb; AdMobAndroidManager.interstitialFailedToReceiveAdEvent -= admob; }
		return failures;
	}

	[Fact]
	public void AdsCacheWithRetriesThenFallBackToAdMob()
	{
		// On the first open here, no ad failure is raised and HasPlayedBefore is saved as 1.
		int[] first = CountFailures(() => { Open("Loading"); Host.Run(1); });
		Assert.Equal(new[] { 0, 0 }, first);
		Assert.Equal(1, PlayerPrefs.GetInt("HasPlayedBefore"));

		// On a later open, three Chartboost failures arrive within 0.7 s; in the next 0.3 s one
		// more Chartboost failure arrives together with the first AdMob one.
		int[] later = CountFailures(() => { Open("Loading"); Host.Run(0.7f); });
		Assert.Equal(new[] { 3, 0 }, later);
		later = CountFailures(() => Host.Run(0.3f));
		Assert.Equal(new[] { 1, 1 }, later);

		// After Reset, the in-game cache on its own gives 4 Chartboost and 3 AdMob failures in 5
		// s.
		Host.Reset();
		int[] inGame = CountFailures(() => { Make<CacheInGameAd>(); Host.Run(5); });
		Assert.Equal(new[] { 4, 3 }, inGame);
	}

	[Fact]
	public void PanelsFollowTheButtonsAndSectorsOpenOnlyWhenUnlockedAtAwake()
	{
		// Sector 2's key exists, even with the value 0, so its panel opens; no Sector1 key is set
		// here, so that panel stays out and the selection panel stays in.
		PlayerPrefs.SetInt("Sector2IsActive", 0);
		Open("MainMenu");
		ButtonInvoke menu = Find<ButtonInvoke>();
		menu.SectorSelectionPanelActive();
		Host.Run(0.6f);
		Assert.True(In(menu.panelSectorSelection) && OutForward(menu.panelMainMenu));
		menu.sector_1_BackPanelBringIn();
		Host.Run(0.6f);
		Assert.True(Out(menu.sector_1_Panel) && In(menu.panelSectorSelection));
		menu.sector_2_BackPanelBringIn();
		Host.Run(0.6f);
		Assert.True(In(menu.sector_2_Panel) && In(menu.sector_2_backPanel) && OutForward(menu.panelSectorSelection));
		// Several calls run before a single wait, and each panel ends where its last call put it.
		menu.sector_2_BackPanelDismiss();
		menu.OptionsPanelActive();
		menu.ResetPanelActive();
		Host.Run(0.6f);
		Assert.True(Out(menu.sector_2_Panel) && In(menu.panelReset) && OutForward(menu.panelOptionsMenu));
		menu.OptionsMenuFromReset();
		menu.MainMenuFromOptions();
		menu.PanelCreditsActive();
		Host.Run(0.6f);
		Assert.True(Out(menu.panelReset) && Out(menu.panelOptionsMenu) && In(menu.panelCredits));
		menu.MainMenuFromCredits();
		// QuitApp asks the host to quit.
		menu.QuitApp();
		Assert.True(Host.QuitRequested);
	}

	[Fact]
	public void EscapeGoesBackOnePanelAndTogglesTheQuitPanel()
	{
		Open("MainMenu");
		ButtonInvoke menu = Find<ButtonInvoke>();
		Host.Step(1f / 60);
		menu.SectorSelectionPanelActive();
		menu.sector_0_BackPanelBringIn();
		// Each Escape goes back one panel: from sector 0 to the selection, then from the selection
		// to the main menu.
		Escape();
		Host.Run(0.6f);
		Assert.True(In(menu.panelSectorSelection) && Out(menu.sector_0_Panel));
		Escape();
		Host.Run(0.6f);
		Assert.True(In(menu.panelMainMenu) && Out(menu.panelSectorSelection) && Out(menu.panelQuitMenu));

		menu.OptionsPanelActive();
		menu.ResetPanelActive();
		// From reset, Escape returns to options; from credits, it returns to the main menu.
		Escape();
		Host.Run(0.6f);
		Assert.True(In(menu.panelOptionsMenu) && Out(menu.panelReset));
		Escape();
		menu.PanelCreditsActive();
		Escape();
		Host.Run(0.6f);
		Assert.True(In(menu.panelMainMenu) && Out(menu.panelCredits) && Out(menu.panelOptionsMenu));

		// Two presses at the main menu leave the quit panel in, and the next press takes it out
		// again.
		Escape();
		Escape();
		Host.Run(0.6f);
		Assert.True(In(menu.panelQuitMenu));
		Escape();
		Host.Run(0.6f);
		Assert.True(Out(menu.panelQuitMenu) && In(menu.panelMainMenu));
	}

	[Fact]
	public void ResetGameWipesProgressKeepsLevelOneAndReloadsTheMenu()
	{
		Open("MainMenu");
		ButtonInvoke menu = Find<ButtonInvoke>();
		PlayerPrefs.SetInt("Level3_finalScore", 900);
		// Resetting deletes saved scores and sector keys at once, keeps level 1 unlocked and mutes
		// the theme.
		menu.ResetGame();
		Assert.True(menu.themaSFX.mute);
		Assert.False(PlayerPrefs.HasKey("Level3_finalScore") || PlayerPrefs.HasKey("Sector1IsActive"));
		Assert.Equal(1, PlayerPrefs.GetInt("Level1_Unlock"));
		// The black panel comes in, and by 1.1 s the main menu has reloaded with a new
		// ButtonInvoke.
		Host.Run(0.6f);
		Assert.True(In(menu.resetBlackPanel));
		Host.Run(0.5f);
		Assert.Equal("MainMenu", Application.loadedLevelName);
		Assert.True(menu == null && Find<ButtonInvoke>() != null);

		menu = Find<ButtonInvoke>();
		// With the music muted in prefs, a reset leaves the theme source unmuted.
		PlayerPrefs.SetInt("GameSoundMute", 1);
		menu.ResetGame();
		Assert.False(menu.themaSFX.mute);
	}

	[Fact]
	public void SoundOptionsShowSaveAndApplyTheMutes()
	{
		PlayerPrefs.SetInt("GameSoundMute", 1);
		PlayerPrefs.SetInt("GameSoundFXMute", 1);
		Open("MainMenu");
		Host.Step(1f / 60);
		SoundOnOffTrigger options = Find<SoundOnOffTrigger>();
		// Muted prefs show as "off" toggles and mute the music.
		Assert.True(options.gameSound.mute);
		Assert.Equal("off", options.soundOnOffToggleBTN.StateName);
		Assert.Equal("off", options.soundFXOnOffToggleBTN.StateName);
		// Each trigger reads its toggle's state, applies it and saves it: "on" writes 0 and "off"
		// writes 1.
		options.soundOnOffToggleBTN.SetToggleState("on");
		options.SoundTrigger();
		Assert.False(options.gameSound.mute);
		Assert.Equal(0, PlayerPrefs.GetInt("GameSoundMute"));
		options.soundFXOnOffToggleBTN.SetToggleState("on");
		options.SoundFXTrigger();
		Assert.Equal(0, PlayerPrefs.GetInt("GameSoundFXMute"));
		options.soundOnOffToggleBTN.SetToggleState("off");
		options.SoundTrigger();
		Assert.True(options.gameSound.mute);
		Assert.Equal(1, PlayerPrefs.GetInt("GameSoundMute"));
	}

	[Fact]
	public void PauseMenuSoundOptionsMuteTaggedSoundsAndMenuMusicIsRemovedInLevels()
	{
		// A kept object tagged MenuMusic is destroyed when a level opens.
		GameObject music = new GameObject("MenuMusic");
		music.tag = "MenuMusic";
		UnityEngine.Object.DontDestroyOnLoad(music);
		PlayerPrefs.SetInt("GameSoundFXMute", 1);
		Open("Level_1");
		Host.Step(1f / 60);
		Assert.True(music == null);
		PauseMenuSFX sfx = Find<PauseMenuSFX>();
		AudioSource theme = Go("Theme").audio, jump = Find<GP_CharacterController>().jumpSFX;
		// The effects mute pref mutes the jump sound but not the theme.
		Assert.True(jump.mute && !theme.mute);
		// The pause menu's toggles then mute the theme and unmute the jump sound, saving 1 and 0.
		sfx.soundOnOffToggleBTN.SetToggleState("off");
		sfx.SoundTrigger();
		sfx.soundFXOnOffToggleBTN.SetToggleState("on");
		sfx.SoundFXTrigger();
		Assert.True(theme.mute && !jump.mute);
		Assert.Equal(new[] { 1, 0 }, new[] { PlayerPrefs.GetInt("GameSoundMute"), PlayerPrefs.GetInt("GameSoundFXMute") });
	}

	[Fact]
	public void LevelButtonsShowLockScoreAndStarsAndLoadThroughTheSeparator()
	{
		// Level 1 has grade 2 and a score; level 2 has neither and is locked.
		PlayerPrefs.SetInt("Level1_State", 2);
		PlayerPrefs.SetInt("Level1_finalScore", 15200);
		Open("MainMenu");
		Host.Step(1f / 60);
		LevelState one = Go("Level1").GetComponent<LevelState>(), two = Go("Level2").GetComponent<LevelState>();
		// An unlocked button pushes its lock back to z 0.5 and brings the score forward to z -1; a
		// locked one is the reverse, with the lock at -1 and the score at 1.
		Assert.Equal(0.5f, one.locked.transform.position.z);
		Assert.Equal(-1f, one.scoreText.transform.position.z);
		Assert.Equal("15200", one.scoreText.Text);
		Assert.True(one.bad.activeSelf && one.good.activeSelf && !one.excellent.activeSelf);
		Assert.False(two.bad.activeSelf || two.good.activeSelf || two.excellent.activeSelf);
		// Level 2 is not unlocked on this save, and no sector is.
		Assert.Equal(-1f, two.locked.transform.position.z);
		Assert.Equal(1f, two.scoreText.transform.position.z);
		Assert.False(PlayerPrefs.HasKey("Sector1IsActive"));
		// A locked level's button does nothing: its loading panel stays out and the menu stays
		// loaded.
		two.Load_level();
		Host.Run(1.1f);
		Assert.True(Out(two.loadingPanel) && Application.loadedLevelName == "MainMenu");

		// An unlocked button brings in the loading and black panels, loads SeperatorLevel after 1
		// s with CurrentLevelToLoad set to 1, and that scene loads Level_1 a frame later.
		one.Load_level();
		Host.Run(0.95f);
		Assert.True(In(one.loadingPanel) && In(one.blackPanel));
		Host.Run(0.05f);
		Assert.Equal("SeperatorLevel", Application.loadedLevelName);
		Assert.Equal(1, PlayerPrefs.GetInt("CurrentLevelToLoad"));
		Host.Step(1f / 60);
		Assert.Equal("Level_1", Application.loadedLevelName);
	}

	/// <summary>
	/// The sector and tutorial dots move in proportion to the scroll (19.76 is half of 39.52, and
	/// 30 is half of 60), but the credits dot does not, reading 4.4 at half and 13.2 at full.
	/// </summary>
	[Theory]
	[InlineData(0f, 0f, 0f, 0f)]
	[InlineData(0.5f, 19.76f, 30f, 4.4f)]
	[InlineData(1f, 39.52f, 60f, 13.2f)]
	public void ScrollDotsFollowTheListsBands(float scroll, float sector, float tutorial, float credits)
	{
		Open("MainMenu");
		SectorScrollListCircle s = Find<SectorScrollListCircle>();
		TutorialScrollListCircle t = Find<TutorialScrollListCircle>();
		CreditsScrollListCircle c = Find<CreditsScrollListCircle>();
		s.sectorScrollList.ScrollPosition = t.tutorialScrollList.ScrollPosition = c.tutorialScrollList.ScrollPosition = scroll;
		Host.Step(1f / 60);
		Assert.Equal(sector, s.circle.offset.x, 3);
		Assert.Equal(tutorial, t.circle.offset.x, 3);
		Assert.Equal(credits, c.circle.offset.x, 3);
	}

	[Fact]
	public void WebLinksHandTheirAddressesToThePlatform()
	{
		Open("MainMenu");
		// Printed collects the output of the calls; each link is printed as OpenURL followed by
		// its address, in call order.
		string printed = Printed(() =>
		{
			Find<FaceBookWebLink>().CallFacebook();
			Find<FaceBookWebLink>().CallTwitter();
			Find<WebLink>().CallWeb();
		});
		Assert.Equal("OpenURL https://www.facebook.com/ExampleGamePage\nOpenURL https://twitter.com/ExampleStudio\nOpenURL http://game.example\n", printed);
	}

	[Theory]
	[InlineData(640, 960, -58.25f, 66.25f, -68.25f, 0.96875f, 100f, 150f)]
	[InlineData(768, 1024, -66.53125f, 74.53125f, -76.53125f, 0.9166667f, 94.44444f, 133.33333f)]
	public void LayoutFitsTheScreen(int width, int height, float menuIcon, float pauseIcon, float screenRes, float backScale, float cameraSize, float guiSize)
	{
		Screen.SetResolution(width, height, true);
		Open("MainMenu");
		Host.Step(1f / 60);
		Assert.Equal(menuIcon, Go("MainMenuIcon").transform.position.x, 3);
		Assert.Equal(pauseIcon, Go("PauseIcon").transform.position.x, 3);
		Assert.Equal(screenRes, Go("ScreenRes").transform.position.x, 3);
		Vector3 back = Go("BackButton").transform.localPosition;
		// The back button is scaled: for 640×960 the scale 0.96875 gives y = 193.75 and x = -100 +
		// 125 × 0.03125 = -96.09375.
		Assert.Equal(200 * backScale, back.y, 3);
		Assert.Equal(-100 + 125 * (1 - backScale), back.x, 3);
		// The expected GUI sizes equal 100 × height / width: 960 / 640 gives 150 and 1024 / 768
		// gives 133.33.
		Assert.Equal(cameraSize, Go("Main Camera").camera.orthographicSize, 3);
		Assert.Equal(guiSize, Go("GUI Camera").camera.orthographicSize, 3);

		// With useMaxSize on, the size is capped at maxSize 140, so 150 becomes 140 while 133.33
		// stays.
		OrthoCameraRatioFix capped = Make<OrthoCameraRatioFix>(f => { f.gameObject.AddComponent<Camera>().orthographicSize = 160; f.useMaxSize = true; f.maxSize = 140; });
		Assert.Equal(Math.Min(guiSize, 140), capped.camera.orthographicSize, 3);

		Open("Loading");
		Host.Step(1f / 60);
		// The loading text sits at the screen's horizontal centre, at a y equal to minus the main
		// camera size.
		Assert.Equal(Go("Main Camera").camera.ScreenToWorldPoint(new Vector3(width / 2, 0, 5)).x, Go("LoadingText").transform.position.x);
		Assert.Equal(-cameraSize, Go("LoadingText").transform.position.y, 3);
	}
}
