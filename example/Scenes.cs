// The engine's part of the scenes: builds in code the objects of each scene the pass visits, wired
// as the editor would, with plain inspector values. Only what the scripts on the path use.
using System;
using System.Reflection;
using UnityEngine;
using Object = UnityEngine.Object;

/// <summary>
/// Build is handed to Host.SceneBuilder, which the host calls during a level load while Awake is
/// held back, so every object and field set here exists before any script wakes.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// The EZGUI stub's UIPanel takes its first position as its rest spot, so this y must be set
	/// before the panel's Awake, and Dismiss Back returns the panel here.
	/// </summary>
	public const float PanelRestY = 580;

	public static void Build(string level)
	{
		// Names are compared exactly, and an unknown name builds nothing; a name such as Level_2
		// gives Substring(6) = "2", so Level(2) runs, while a non-numeric suffix makes int.Parse
		// throw.
		if (level == "Loading") Loading();
		else if (level == "MainMenu") MainMenu();
		else if (level == "SeperatorLevel") Make("Separator").AddComponent<LoadLevel>();
		else if (level == "Score") Score();
		else if (level.StartsWith("Level_")) Level(int.Parse(level.Substring(6)));
	}

	public static GameObject Make(string name, string tag = "Untagged", float z = 0)
	{
		GameObject go = new GameObject(name);
		go.tag = tag;
		go.transform.position = new Vector3(0, 0, z);
		return go;
	}

	/// <summary>
	/// Gives every unset panel, text, button, toggle, list, sound and point field of the script an
	/// object of its own named after the field, as the editor's references would. Panels rest at
	/// y 580 above the screen and come in to the origin.
	/// </summary>
	public static T Wire<T>(T script) where T : Component
	{
		// Only public instance fields are looked at, and GameObject fields are never filled, which
		// is why callers set those by hand before or after Wire.
		foreach (FieldInfo f in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
		{
			Type type = f.FieldType;
			// ReferenceEquals skips any field that already holds an object, so values set before
			// Wire are kept; a MonoBehaviour type counts only when it is declared in the same
			// assembly as UIPanel.
			if (!ReferenceEquals(f.GetValue(script), null) || !(type == typeof(Transform) || type == typeof(AudioSource) || typeof(MonoBehaviour).IsAssignableFrom(type) && type.Assembly == typeof(UIPanel).Assembly)) continue;
			// Objects made for AudioSource fields are tagged SoundFX; the rest stay Untagged.
			GameObject go = Make(f.Name, type == typeof(AudioSource) ? "SoundFX" : "Untagged", 0);
			if (type == typeof(UIPanel)) go.transform.position = new Vector3(0, PanelRestY, 0);
			// A Transform field gets the new object's transform; every other field gets a fresh
			// component of the field's type on that object.
			f.SetValue(script, type == typeof(Transform) ? (object)go.transform : go.AddComponent(type));
		}
		// Returning the script lets a caller chain a field assignment onto the Wire call.
		return script;
	}

	static void Loading()
	{
		GameObject loader = Make("Loading");
		loader.AddComponent<LoadingButtonInvoke>();
		loader.AddComponent<QualityManager>();
		GameObject ads = Make("Ads");
		ads.AddComponent<AdInit>();
		ads.AddComponent<ShowAd>();
		Make("SFX").AddComponent<SFX_DontDestrotOnLoad>();
		GameObject music = Make("MenuMusic", "MenuMusic");
		music.AddComponent<AudioSource>().loop = true;
		music.audio.Play();
		music.AddComponent<DontDestroy>();
		GameObject camera = Make("Main Camera", "MainCamera", -10);
		camera.AddComponent<Camera>().orthographic = true;
		camera.AddComponent<CameraScale>();
		Make("LoadingText").AddComponent<LoadingTextPosition>();
	}

	static void MainMenu()
	{
		// The music object from the loading scene is found by its MenuMusic tag when it survived
		// the level load; otherwise a fresh one is made, so the menu also builds when it is opened
		// directly.
		GameObject music = GameObject.FindWithTag("MenuMusic") ?? Make("MenuMusic", "MenuMusic");
		AudioSource theme = music.audio ?? music.AddComponent<AudioSource>();
		GameObject camera = Make("Main Camera", "MainCamera", -10);
		camera.AddComponent<Camera>().orthographic = true;
		camera.AddComponent<CameraScale>();
		GameObject guiCamera = Make("GUI Camera");
		guiCamera.AddComponent<Camera>().orthographic = true;
		// The GUI camera shows 160 units above and below its centre, against the default of 5 in
		// the stub Camera.
		guiCamera.camera.orthographicSize = 160;
		guiCamera.AddComponent<OrthoCameraRatioFix>();

		GameObject menu = Make("Menu");
		Wire(menu.AddComponent<ButtonInvoke>()).themaSFX = theme;
		Wire(menu.AddComponent<SoundOnOffTrigger>()).gameSound = theme;
		menu.AddComponent<SectorLockedOnOff>();
		menu.AddComponent<FaceBookWebLink>();
		menu.AddComponent<WebLink>();
		// This makes the buttons Level1 and Level2; Program opens the first level through Level1.
		for (int n = 1; n <= 2; n++) LevelButton(n);

		SectorScrollListCircle sectors = Wire(Make("SectorDots").AddComponent<SectorScrollListCircle>());
		sectors.itemValue = 7;
		sectors.springValue = 0.02f;
		TutorialScrollListCircle tutorials = Wire(Make("TutorialDots").AddComponent<TutorialScrollListCircle>());
		tutorials.itemValue = 11;
		tutorials.springValue = 0.02f;
		CreditsScrollListCircle credits = Wire(Make("CreditsDots").AddComponent<CreditsScrollListCircle>());
		credits.itemValue = 4;
		credits.springValue = 0.02f;

		Make("MainMenuIcon").AddComponent<MainMenuIconPosition>();
		Make("PauseIcon").AddComponent<PauseIconPosition>();
		Make("ScreenRes").AddComponent<ScreenRes>();
		GameObject back = Make("BackButton");
		back.transform.localPosition = new Vector3(-100, 200, 0);
		back.AddComponent<BackButtonPosition>();
	}

	static void LevelButton(int n)
	{
		GameObject button = Make("Level" + n);
		LevelState state = button.AddComponent<LevelState>();
		state.levelNumber = n;
		// These are GameObject fields, which Wire leaves alone, so they are set by hand.
		state.bad = Make("bad");
		state.good = Make("good");
		state.excellent = Make("excellent");
		Wire(state);
		LevelScoreTaken score = button.AddComponent<LevelScoreTaken>();
		// The field is read after Wire, so the score script shares the very object Wire made for
		// scoreText.
		score.levelScoreText = state.scoreText;
		score.levelStateObject = button;
	}

	static void Level(int n)
	{
		PerLevelState settings = Make("PerLevelState").AddComponent<PerLevelState>();
		settings.currentLevel = n;
		// These settings are the same for every level; only gravity depends on the number, off for
		// Level_1 and on from Level_2.
		settings.good = 30000;
		settings.excellent = 50000;
		settings.levelTime = 60;
		settings.jumping = settings.sliding = true;
		settings.gravity = n > 1;

		// The timer counts before the runner reads it in the frame.
		GameObject timer = Make("TimeCounter");
		GameObject pivot = Make("CharacterPivot", "Character");
		GameObject character = Make("Character", "Character");
		// The character hangs under the pivot, and RunTo and Program track the pivot's z, not the
		// character's.
		character.transform.parent = pivot.transform;
		character.AddComponent<Animation>();
		character.AddComponent<Renderer>();
		GameObject rootJoint = Make("RootJoint");
		rootJoint.transform.parent = character.transform;
		// Finish lies at z 100, the end of the pass; Bonus at 20, YellowBox at 40 and Distance at
		// 90 all come before it.
		GameObject finish = Make("Finish", "Finish", 100);
		GameObject camera = Make("Main Camera", "MainCamera", -6);

		// Prefab objects sit outside the scene; the scripts added to them travel with each copy
		// that Instantiate makes.
		GameObject cacheAd = Host.Prefab("CacheInGameAd");
		cacheAd.AddComponent<CacheInGameAd>();
		GameObject banner = Host.Prefab("AdMobBanner");
		banner.AddComponent<AdMobBanner>();
		GameObject shadow = Host.Prefab("BlobShadow");
		shadow.AddComponent<BlobShadowPosition>().targetPos = rootJoint.transform;
		GameObject streak = Host.Prefab("NitroLightStreak");
		streak.AddComponent<ParticleEmitter>();

		GP_CharacterController runner = pivot.AddComponent<GP_CharacterController>();
		runner.character = character;
		runner.characterPivot = pivot;
		runner.rootJoint = rootJoint.transform;
		runner.blobShadowProjector = shadow;
		runner.nitroFX = Host.Prefab("NitroFX");
		runner.nitroLightStreakFX = streak;
		runner.nitroTime = runner.timeStopperTime = runner.ghostRunnerTime = runner.bonusMagnetTime = 5;
		runner.runSpeed = 10;
		runner.timeCounter = timer;
		runner.perLevelState = settings.gameObject;
		runner.scoreMenuLevel = "Score";
		runner.cacheInGameAd = cacheAd;
		runner.adMobBanner = banner;
		// Wire runs after the hand-set fields, so it fills only those that are still empty.
		Wire(runner);
		// counterSFX exists only once Wire has made it, so loop must be set after the call.
		runner.counterSFX.loop = true;
		Wire(pivot.AddComponent<CharacterSoundFX>());
		pivot.AddComponent<CameraFinish>().kamera = camera;
		ChangeCharacterMaterial look = character.AddComponent<ChangeCharacterMaterial>();
		look.materialNormal = new Material("Character");
		look.materialGhostRunner = new Material("GhostRunner");
		look.characterPivot = pivot;

		// character and perLevelStateObject are GameObject fields, so they are set here after
		// Wire.
		TimeCounter counter = Wire(timer.AddComponent<TimeCounter>());
		counter.character = pivot;
		counter.perLevelStateObject = settings.gameObject;

		GameObject hud = Make("HUD");
		Wire(hud.AddComponent<ScoreText>()).character = pivot;
		Wire(hud.AddComponent<BonusCountText>()).character = pivot;
		Wire(hud.AddComponent<YellowBoxCountText>()).character = pivot;
		Wire(hud.AddComponent<BonusFeaturesText>()).characterPivot = pivot;
		KosanAdamIkon progress = hud.AddComponent<KosanAdamIkon>();
		progress.triggerFinish = finish.transform;
		progress.characterPivot = pivot;
		Wire(progress);
		// Wire makes closeToDeathSFX here, and the Distance trigger's fade picks up that same
		// AudioSource further down, so this line must stay ahead of it.
		FaderCloseToDeath warning = Wire(hud.AddComponent<FaderCloseToDeath>());
		warning.timeCounter = timer;
		hud.AddComponent<FaderYouAreDeath>().kamera = camera;

		GameObject pause = Make("PauseMenu");
		PauseMenuInvoke pauseMenu = Wire(pause.AddComponent<PauseMenuInvoke>());
		pauseMenu.characterPivot = pivot;
		pauseMenu.levelTimer = timer;
		pauseMenu.perLevelState = settings.gameObject;
		Wire(pause.AddComponent<PauseMenuSFX>());
		Wire(pause.AddComponent<TapRestartButton>()).character = character;
		pause.AddComponent<RestartLevelTrigger>().perLevelState = settings.gameObject;

		camera.AddComponent<Camera>();
		camera.AddComponent<Animation>();
		CameraFollowCustom follow = camera.AddComponent<CameraFollowCustom>();
		follow.target = pivot.transform;
		follow.targetHeight = rootJoint.transform;
		follow.character = character;
		follow.characterPivot = pivot;
		follow.distance = 6;
		follow.heightInput = 2;
		follow.heightDamping = follow.rotationDamping = 3;
		camera.AddComponent<CameraStartAnimation>().kamera = camera;
		camera.AddComponent<DisableFog>();
		Make("DofBlack").AddComponent<DofBlack>().characterPivot = pivot.transform;

		// The level theme is tagged Sound, loops and plays from the load; its AudioSource is
		// handed to the end-of-level fade below.
		GameObject theme = Make("Theme", "Sound");
		theme.AddComponent<AudioSource>().loop = true;
		theme.audio.Play();
		GameObject setup = Make("LevelSetup");
		setup.AddComponent<DestroyMenuMusic>();
		setup.AddComponent<CustomGCCollect>();
		setup.AddComponent<GUIText>();
		setup.AddComponent<FramePerSecond>();
		Wire(setup.AddComponent<FadeToBlack>());

		Transform sparkle = Host.Prefab("BonusFX").transform;
		Transform blast = Host.Prefab("BoxExplosionFX").transform;
		GameObject bonus = Make("Bonus", "Bonus", 20);
		bonus.AddComponent<BonusCollect>().bonusFXPlus = sparkle;
		BonusMagnet magnet = bonus.AddComponent<BonusMagnet>();
		magnet.characterPivot = pivot;
		magnet.character = character;
		magnet.magnetDistance = 5;
		magnet.magnetic = 0.5f;
		GameObject box = Make("YellowBox", "Death", 40);
		box.AddComponent<BoxExplosion>().explosionPrefab = blast;
		BoxExplosionCheck debris = box.AddComponent<BoxExplosionCheck>();
		debris.characterPivot = character;
		debris.boxParticleFX = Make("BoxParticles").AddComponent<ParticleEmitter>();
		debris.velocityZ = 10;
		GameObject distance = Make("Distance", "Distance", 90);
		EndOfLevelSoundFade fade = distance.AddComponent<EndOfLevelSoundFade>();
		fade.sceneThemeSFX = theme.audio;
		fade.closeToDeathSFX = warning.closeToDeathSFX;
		finish.AddComponent<UnlockNextLevel>().perLevelStateObject = settings.gameObject;
		finish.AddComponent<ActivateSectorPanel>().perLevelStateObject = settings.gameObject;
		finish.AddComponent<TutorialOnOff>();
		Wire(finish.AddComponent<FinishFadeToBlackTrigger>());
	}

	static void Score()
	{
		GameObject panel = Make("ScorePanel");
		ScorePanelCalculate score = panel.AddComponent<ScorePanelCalculate>();
		score.particleFX = Host.Prefab("StarFX");
		score.totalLevelCount = 35;
		Wire(score);
		// MenuTrigger's scoreTaken points back to the panel that holds ScorePanelCalculate.
		Wire(panel.AddComponent<MenuTrigger>()).scoreTaken = panel;
	}

	/// <summary>Runs frames until the pivot reaches the object, then delivers their contact.</summary>
	public static void RunTo(GameObject pivot, GameObject target)
	{
		while (pivot.transform.position.z < target.transform.position.z) Host.Step(1f / 60);
		// When the loop ends, the pivot's z is at or past the target's; the contact goes to both
		// objects, each with the other's collider.
		Host.Trigger("OnTriggerEnter", pivot, target);
	}

	/// <summary>One finger put down, moved by (dx, dy) pixels and lifted, a frame each.</summary>
	public static void Swipe(float dx, float dy)
	{
		// Touches are set before each frame's step, and Host.Step clears input at the end of the
		// frame, so each phase lasts exactly one frame; Swipe(0, 100) moves the finger from (200,
		// 300) to (200, 400).
		Host.SetTouches(new Touch(TouchPhase.Began, new Vector2(200, 300)));
		Host.Step(1f / 60);
		Host.SetTouches(new Touch(TouchPhase.Moved, new Vector2(200 + dx, 300 + dy)));
		Host.Step(1f / 60);
		Host.SetTouches(new Touch(TouchPhase.Ended, new Vector2(200 + dx, 300 + dy)));
		Host.Step(1f / 60);
	}
}
