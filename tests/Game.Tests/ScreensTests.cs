/*
 * Drives screens built from MenuController subclasses through simulated touches and StandIn frame
 * steps, checking hand-overs, settings, the language choice, the app edition and the decorator
 * chains that run as control moves. The constructor resets StandIn and creates Constants,
 * MaterialManager and the interface camera, then an inactive root. The helpers hang screens and
 * elements under that root, so they all wake together when Activate or SetActiveRecursively turns
 * it on. Touch converts world coordinates on the interface camera into screen pixels and steps one
 * frame, so each tap costs two frames. WorldTests reuses Interface, Touch and Tap.
 */
using UnityEngine;
using Xunit;

// Screens, settings, language and app services: jobs 2-6 and 20, then the hand-over protocol.
public class ScreensTests
{
	/// <summary>
	/// Kept so tests can serialize values, such as the unlock or bundle tables, into the same
	/// component the constructor added.
	/// </summary>
	Constants constants;
	GameObject root;
	/// <summary>
	/// Running number that gives every element a distinct name (element0, element1, ...); it only
	/// grows within one test instance.
	/// </summary>
	int count;

	public ScreensTests()
	{
		StandIn.Reset();
		constants = new GameObject("Constants").AddComponent<Constants>();
		new GameObject("Materials").AddComponent<MaterialManager>();
		Interface();
		root = new GameObject("scene");
		// The root stays inactive, so nothing added under it starts until a test calls Activate;
		// MainMenuScene replaces it with a root of its own.
		root.active = false;
		// Steps one 0.02 s frame while the constants, materials and interface are active and no
		// screen exists yet under the root.
		StandIn.Step(0.02f);
	}

	// The interface camera over a main camera.
	internal static void Interface()
	{
		GameObject cam = new GameObject("Main Camera");
		cam.tag = "MainCamera";
		cam.AddComponent<Camera>();
		UIManager.Create();
	}

	// A screen that counts its hand-overs.
	public class Probe : MenuController
	{
		/// <summary>
		/// Counts of RegisterButtons and UnRegisterButtons calls, the hooks MenuController runs
		/// when this screen takes or gives up control.
		/// </summary>
		public int registered, unregistered;
		/// <summary>
		/// Records whether the layer was already shown when RegisterButtons ran, so a test can
		/// check that the arriving decorator chain runs first.
		/// </summary>
		public bool shownOnRegister;

		protected override void RegisterButtons()
		{
			registered++;
			shownOnRegister = uilCurrent.show;
		}

		protected override void UnRegisterButtons()
		{
			unregistered++;
		}

		/// <summary>
		/// Public entry to the protected DelegateControl, so a test can start a hand-over from
		/// outside the screen.
		/// </summary>
		public void Go(MenuController to)
		{
			DelegateControl(to);
		}
	}

	/// <summary>
	/// Creates an inactive object parented to the current root, so it wakes only when
	/// SetActiveRecursively turns the root on.
	/// </summary>
	GameObject Node(string name)
	{
		GameObject go = new GameObject(name);
		go.active = false;
		go.transform.parent = root.transform;
		return go;
	}

	/// <summary>
	/// Shorthand that adds a component to the screen's own object, which is where its decorators
	/// live.
	/// </summary>
	T Add<T>(MenuController mc) where T : Component
	{
		return mc.gameObject.AddComponent<T>();
	}

	// A screen whose layer starts hidden, shown when control arrives and hidden when it leaves.
	T Menu<T>(string name) where T : MenuController
	{
		T mc = Node(name).AddComponent<T>();
		mc.uilCurrent = UIElement.Create<UILayer>();
		mc.uilCurrent.show = false;
		// Two ShowDecorator instances on one object: the one set to true becomes getDecorator and
		// runs when control arrives, while the other keeps its default and is chained as
		// delegateDecorator for when control leaves.
		ShowDecorator show = Add<ShowDecorator>(mc), hide = Add<ShowDecorator>(mc);
		show.show = true;
		mc.getDecorator = show;
		mc.delegateDecorator = hide;
		return mc;
	}

	/// <summary>
	/// Creates a hidden element of depth 0 under the screen's layer at (x, y) and registers it with
	/// UIManager, which is how the touches from Tap reach it.
	/// </summary>
	T Element<T>(MenuController mc, float x, float y) where T : UIElement
	{
		T e = UIElement.Create<T>();
		e.name = "element" + count++;
		e.transform.parent = mc.uilCurrent.transform;
		e.position = new Vector3(x, y, 0);
		e.depth = 0;
		e.show = false;
		UIManager.current.AddElement(e);
		return e;
	}

	/// <summary>
	/// A touch pad of size 1 x 1; the HUD test touches 0.3 to either side of its centre and expects
	/// both touches to steer.
	/// </summary>
	UITouchPad Pad(MenuController mc, float x, float y)
	{
		UITouchPad pad = Element<UITouchPad>(mc, x, y);
		pad.size = new Vector2(1, 1);
		return pad;
	}

	/// <summary>
	/// Turns the whole root tree on at once, then steps a frame so the new components run their
	/// start-up before the test acts.
	/// </summary>
	void Activate()
	{
		root.SetActiveRecursively(true);
		StandIn.Step(0.02f);
	}

	// World (x, y) on the interface camera as a screen point: 480x320 pixels, half height 1 unit.
	internal static void Touch(int finger, TouchPhase phase, float x, float y)
	{
		// For the pause button at (1.2, 0.8) this gives x = (1.2 / 1.5 + 1) * 240 = 432 and y =
		// (0.8 + 1) * 160 = 288. Each call steps a 0.02 s frame so the phase is seen.
		StandIn.SetTouches(new Touch(finger, phase, new Vector2((x / 1.5f + 1) * 240, (y + 1) * 160)));
		StandIn.Step(0.02f);
	}

	internal static void Tap(UIElement e)
	{
		// Finger 0 begins and ends on the element's own position; the two frames this takes are
		// also seen by timers and delays.
		Touch(0, TouchPhase.Began, e.position.x, e.position.y);
		Touch(0, TouchPhase.Ended, e.position.x, e.position.y);
	}

	static void Wait(float seconds)
	{
		// Steps 0.1 s frames until the running total reaches seconds, so the time that passes is a
		// multiple of 0.1 s, give or take float rounding.
		for (float t = 0; t < seconds; t += 0.1f)
			StandIn.Step(0.1f);
	}

	/// <summary>
	/// Shoot and pause buttons on the right, the joystick pad on the left and a Player under the
	/// root; each test adds the screens those buttons lead to.
	/// </summary>
	HUDController Hud()
	{
		HUDController hud = Menu<HUDController>("hud");
		hud.uibShoot = Element<UIButton>(hud, 1.2f, -0.6f);
		hud.uibPause = Element<UIButton>(hud, 1.2f, 0.8f);
		hud.uitpJoystick = Pad(hud, -0.8f, -0.4f);
		hud.player = Node("player").AddComponent<Player>();
		return hud;
	}

	/// <summary>
	/// The screens and texts of the latest MainMenuScene are kept in fields, because Job06's launch
	/// rebuilds the scene on each load and its asserts must reach the new objects.
	/// </summary>
	MainMenuController mainMenu;
	SettingsController settings;
	LanguageController language;
	GOLocalization[] signs;
	UITextView text, settingsText;

	// The main menu scene: its own screen first for None, the language screen first for Localization
	// (then on to the main menu), settings with calibration, and a text on the main menu and on settings.
	void MainMenuScene()
	{
		// A fresh root keeps this scene apart from the constructor's root, so the
		// SetActiveRecursively at the end wakes only these objects.
		root = new GameObject("scene");
		root.active = false;
		mainMenu = Menu<MainMenuController>("main menu");
		mainMenu.uibPlay = Element<UIButton>(mainMenu, -1.2f, 0.6f);
		mainMenu.uibSettings = Element<UIButton>(mainMenu, -0.6f, 0.6f);
		mainMenu.uibResume = Element<UIButton>(mainMenu, 0, 0.6f);
		mainMenu.uibMoreGames = Element<UIButton>(mainMenu, 0.6f, 0.6f);
		mainMenu.mcChoosing = Menu<ChoosingController>("choosing");
		// An empty location list, so the choosing screen has nothing to list.
		mainMenu.mcChoosing.locations = new LocationInfo[0];
		mainMenu.mcChoosing.mcLoading = Menu<LoadingController>("loading");
		mainMenu.mcSettings = settings = Menu<SettingsController>("settings");
		settings.uibBack = Element<UIButton>(settings, -1.2f, 0.6f);
		settings.uibMute = Element<UIButton>(settings, -0.6f, 0.6f);
		settings.uibVibration = Element<UIButton>(settings, 0, 0.6f);
		settings.uibControl = Element<UIButton>(settings, 0.6f, 0.6f);
		settings.uibCalibration = Element<UIButton>(settings, -0.6f, 0);
		settings.uibSensitivity = Element<UIButton>(settings, 0, 0);
		settings.uibLanguage = Element<UIButton>(settings, 0.6f, 0);
		settings.uiiMute = Element<UIIndicator>(settings, -0.6f, -0.6f);
		settings.uiiVibration = Element<UIIndicator>(settings, 0, -0.6f);
		settings.uiiControl = Element<UIIndicator>(settings, 0.6f, -0.6f);
		// A single UV rect for the mute indicator; Job04 expects its uv width to be 0.5 once sound
		// is muted.
		settings.uiiMute.states.Add(new Rect(0, 0, 0.5f, 0.5f));
		CalibrationController calibration = Menu<CalibrationController>("calibration");
		calibration.uibOk = Element<UIButton>(calibration, 1.2f, -0.6f);
		settings.mcCalibration = calibration;
		settings.mcSensitivity = Menu<Probe>("sensitivity");
		settings.mcMainMenu = mainMenu;
		settings.mcLanguage = language = Menu<LanguageController>("language");
		language.uibLanguages = new UIButton[] { Element<UIButton>(language, -0.5f, 0), Element<UIButton>(language, 0.5f, 0) };
		// Chained after the language screen's show decorator, with parent set to the language
		// screen and newParent to the main menu; Job06 expects the main menu to be shown after a
		// language is picked.
		PostLanguageDecorator back = Add<PostLanguageDecorator>(language);
		back.parent = language;
		back.newParent = mainMenu;
		language.getDecorator.decorator = back;
		// Two signs on the language layer, the second marked Spanish. ShowGODecorator is chained
		// on the leaving side and, as Job06 checks, shows only the sign of the chosen language.
		signs = new GOLocalization[] { Element<GOLocalization>(language, 0, 0.5f), Element<GOLocalization>(language, 0, -0.5f) };
		signs[1].language = SystemLanguage.Spanish;
		ShowGODecorator showSigns = Add<ShowGODecorator>(language);
		showSigns.show = true;
		showSigns.goes = signs;
		showSigns.delegated = mainMenu;
		language.delegateDecorator.decorator = showSigns;
		StartMenuController start = Node("start").AddComponent<StartMenuController>();
		// The param of first is never set, so it keeps the enum default; choose maps Localization
		// to the language screen. mcs lists every screen the start controller manages.
		StartMenuController.Pair first = new StartMenuController.Pair(), choose = new StartMenuController.Pair();
		first.mc = mainMenu;
		choose.param = Level.Param.Localization;
		choose.mc = language;
		start.mcCase = new StartMenuController.Pair[] { first, choose };
		start.mcs = new MenuController[] { mainMenu, language };
		text = Text(mainMenu);
		settingsText = Text(settings);
		root.SetActiveRecursively(true);
	}

	// A translated text on a screen: it wakes with the scene, then its screen hides.
	UITextView Text(MenuController mc)
	{
		GameObject label = Node("label");
		label.transform.parent = mc.uilCurrent.transform;
		label.AddComponent<TextMesh>();
		LocalizationProcessor translate = label.AddComponent<LocalizationProcessor>();
		// Chain of processors: the view's processor is the localization one, and its own
		// textProcessor is the formatter, which is given a width of 20.
		translate.textProcessor = label.AddComponent<FormaterProcessor>();
		translate.GetComponent<FormaterProcessor>().textWidth = 20;
		UITextView tv = label.AddComponent<UITextView>();
		tv.textProcessor = translate;
		// Job06 expects the id itself plus a trailing space before any language is chosen, and
		// "{0:0.#} " after Spanish.
		tv.stringID = "num_format";
		// Show is set to true and then back to false, so the layer ends hidden as Menu made it.
		mc.uilCurrent.show = true;
		mc.uilCurrent.show = false;
		return tv;
	}

	[Fact]
	public void Job02_TheMainMenuSceneStartsOnItsScreenWhichOpensTheLocationsAndMoreGames()
	{
		MainMenuScene();
		// One step after the scene wakes, the start controller has chosen the main menu, because
		// no launch param is set.
		StandIn.Step(0.02f);

		Assert.True(mainMenu.uilCurrent.show);
		Assert.False(language.uilCurrent.show);
		Tap(mainMenu.uibMoreGames);
		// On the default platform, More Games is expected to open the iOS URL from Constants.
		Assert.Equal(Constants.current.moreGameIOSURL, StandIn.openedURL);
		Tap(mainMenu.uibPlay);
		Assert.True(mainMenu.mcChoosing.uilCurrent.show);
		Assert.False(mainMenu.uilCurrent.show);
	}

	[Fact]
	public void ResumeShowsOnlyWhileALocationIsKeptAndLoadsItToResume()
	{
		MainMenuScene();
		StandIn.Step(0.02f);
		// Resume starts hidden while no level is kept.
		Assert.False(mainMenu.uibResume.show);
		Level.current.resumeLevel = Level.Type.DeepWater;
		// Setting resumeLevel does not show Resume on its own; the test goes to settings and back
		// so the main menu takes control again and reads it.
		Tap(mainMenu.uibSettings);
		Tap(settings.uibBack);

		Assert.True(mainMenu.uibResume.show);
		Tap(mainMenu.uibResume);
		// Resume loads the scene whose index is the kept level type and marks the launch with the
		// Resume param.
		Assert.Equal((int)Level.Type.DeepWater, Application.loadedLevel);
		Assert.Equal(Level.Param.Resume, Level.current.param);
	}

	[Fact]
	public void GameSceneStartsOnTheInventoryWhichGoesOnToTheHudWhenDinoIsBought()
	{
		Constants.LevelTypePairBool dino = new Constants.LevelTypePairBool();
		dino.key = Level.Type.Dino;
		dino.data = true;
		// Serializes Dino as unlocked by default, which is the bought case the test name refers
		// to.
		LogoScene.Serialize(constants, "defaultLevelUnlockStateValue", new Constants.LevelTypePairBool[] { dino });
		ItemStore store = Node("store").AddComponent<ItemStore>();
		store.buyanleItems = new Item[0];
		RecommendationController recommendation = Menu<RecommendationController>("recommendation");
		recommendation.itemStore = store;
		recommendation.itemPool = new Item.ItemType[0];
		InventoryController inventory = Menu<InventoryController>("inventory");
		inventory.uibContinue = Element<UIButton>(inventory, 0, 0);
		inventory.items = new ItemInfo[0];
		HUDController hud = Hud();
		AreYouReady ready = Menu<AreYouReady>("ready");
		GameMenuController gameMenu = Menu<GameMenuController>("game menu");
		LoadingController loading = Menu<LoadingController>("loading");

		GameObject go = Node("start");
		StartMenuController start = go.AddComponent<StartMenuController>();
		StartMenuController.Pair first = new StartMenuController.Pair(), resume = new StartMenuController.Pair();
		resume.param = Level.Param.Resume;
		resume.mc = hud;
		// The resume pair sends a Resume launch straight to the HUD. first keeps the default param
		// and no screen, and the asserts show this launch ends on the inventory.
		start.mcCase = new StartMenuController.Pair[] { first, resume };
		start.mcs = new MenuController[] { recommendation, inventory, hud };
		RecommendationStartUp startUp = go.AddComponent<RecommendationStartUp>();
		startUp.start = start;
		startUp.mcRecommendation = recommendation;
		startUp.mcInventory = inventory;
		DinoFitBack fitBack = go.AddComponent<DinoFitBack>();
		fitBack.mcInventory = inventory;
		fitBack.mcHUD = hud;
		ADController ad = go.AddComponent<ADController>();
		ad.mcAreYouReady = ready;
		ad.mcGameMenu = gameMenu;
		ad.mcLoading = loading;
		// The asserts below show ADController wiring the loading screen in as the next screen of
		// ready and as the game menu's loading screen.
		ad.mcWaiting = Menu<AreYouReady>("waiting");
		Activate();

		Assert.True(inventory.uilCurrent.show);
		Assert.False(recommendation.uilCurrent.show || hud.uilCurrent.show);
		Assert.Same(loading, ready.mcNext);
		Assert.Same(loading, gameMenu.mcLoading);
		// Continue leaves the inventory for the HUD; the test expects DinoFitBack's screens to
		// take part in that move.
		Tap(inventory.uibContinue);
		Assert.True(hud.uilCurrent.show);
		Assert.False(inventory.uilCurrent.show);
	}

	[Fact]
	public void Job03_PauseFadesToTheGameMenuAfterADelayAndExitSavesAndLoadsTheMainMenu()
	{
		HUDController hud = Hud();
		GameMenuController gameMenu = Menu<GameMenuController>("game menu");
		gameMenu.uibResume = Element<UIButton>(gameMenu, 0, 0.3f);
		gameMenu.uibExit = Element<UIButton>(gameMenu, 0, -0.3f);
		gameMenu.mcLoading = Menu<LoadingController>("loading");
		hud.mcGameMenu = gameMenu;
		// Leaving the HUD runs pause, then a fade out, then a delayed hand-over. The time scale is
		// already 0 after the tap, yet the game menu appears after Wait(0.4f), so that delay must
		// run on real time.
		GamePauseDecorator pause = Add<GamePauseDecorator>(hud);
		pause.pause = true;
		pause.decorator = Add<FadeOutDecorator>(hud);
		pause.decorator.decorator = Add<DelayDelegateDecorator>(hud);
		hud.delegateDecorator = pause;
		gameMenu.getDecorator = Add<FadeInDecorator>(gameMenu);
		// The save decorator is put in front of the game menu's existing hide decorator, so
		// leaving the menu saves first and still hides it.
		Decorator save = Add<SaveDataDecorator>(gameMenu);
		save.decorator = gameMenu.delegateDecorator;
		gameMenu.delegateDecorator = save;
		// A DataStorage with no elements is present for the save that runs on exit.
		Node("storage").AddComponent<DataStorage>().elements = new GameObject[0];
		Activate();
		// Hands the HUD control with no parent, as a scene start would, so its buttons are
		// registered.
		hud.GetDelegateControl(null);

		Tap(hud.uibPause);
		Assert.Equal(0f, Time.timeScale);
		Assert.False(gameMenu.uilCurrent.show);
		Wait(0.4f);
		Assert.True(gameMenu.uilCurrent.show);
		Assert.False(hud.uilCurrent.show);
		Tap(gameMenu.uibExit);
		// Exit writes the RESUME key, loads the main menu scene and restores the time scale to 1.
		Assert.True(PlayerPrefs.HasKey(Constants.RESUME));
		Assert.Equal((int)Level.Type.MainMenu, Application.loadedLevel);
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void Job04_SettingsFromTheMainMenuSwitchAndKeepTheirValuesCalibrateAndGoBack()
	{
		MainMenuScene();
		StandIn.Step(0.02f);
		Tap(mainMenu.uibSettings);

		// With the starting control type, sensitivity is offered and calibration is hidden;
		// switching the control type flips both.
		Assert.True(settings.uibSensitivity.show);
		Assert.False(settings.uibCalibration.show);
		Tap(settings.uibMute);
		Tap(settings.uibVibration);
		Tap(settings.uibControl);
		Assert.Equal(0f, AudioListener.volume);
		Assert.Equal(0.5f, settings.uiiMute.uv.width);
		Assert.True(settings.uibCalibration.show);
		Assert.False(settings.uibSensitivity.show);
		// Game and Control are destroyed and a frame is stepped, so the values checked next have
		// to come back from what was saved, not from the old objects.
		Object.Destroy(Game.current.gameObject);
		Object.Destroy(Control.current.gameObject);
		StandIn.Step(0.02f);
		Assert.True(Game.current.mute);
		Assert.False(Game.current.vibration);
		Assert.Equal(Control.Type.Accelerometer, Control.current.type);
		Tap(settings.uibCalibration);
		// The acceleration is set after the calibration screen opens and before OK, and OK is
		// expected to store exactly this vector.
		StandIn.acceleration = new Vector3(0.1f, -0.7f, -0.7f);
		Tap(((CalibrationController)settings.mcCalibration).uibOk);
		Assert.Equal(new Vector3(0.1f, -0.7f, -0.7f), Accelerometer.defaultPosition);
		Tap(settings.uibBack);
		Assert.True(mainMenu.uilCurrent.show);
		Assert.False(settings.uilCurrent.show);
	}

	[Fact]
	public void Job05_ScrollerSetsSensitivityWithinItsIntervalAndJoystickTurnsThePreview()
	{
		SensitivityController s = Menu<SensitivityController>("sensitivity");
		s.uibBack = Element<UIButton>(s, 1.2f, 0.8f);
		s.uitpScroller = Pad(s, -0.7f, 0.3f);
		s.uivScrollerPoint = Element<UIView>(s, -0.7f, 0.3f);
		s.uitpJoystic = Pad(s, 0.7f, -0.4f);
		s.uivJoysticPoint = Element<UIView>(s, 0.7f, -0.4f);
		s.mainCamera = Node("preview").AddComponent<Camera>();
		Probe settings = Menu<Probe>("settings");
		s.mcSettings = settings;
		Activate();
		s.GetDelegateControl(null);

		// A tap 0.4 to the right of the scroller's centre is expected to give a value above
		// default + 1; a tap 0.4 to the left gives one below default - 1. Both must stay inside
		// sensitivityInterval.
		Touch(0, TouchPhase.Began, -0.3f, 0.3f);
		Touch(0, TouchPhase.Ended, -0.3f, 0.3f);
		float high = Control.current.sensitivity;
		Touch(0, TouchPhase.Began, -1.1f, 0.3f);
		Touch(0, TouchPhase.Ended, -1.1f, 0.3f);
		float low = Control.current.sensitivity;
		Assert.InRange(high, Constants.current.defaultSensitivity + 1, Constants.current.sensitivityInterval.y);
		Assert.InRange(low, Constants.current.sensitivityInterval.x, Constants.current.defaultSensitivity - 1);
		// Holding the joystick's right edge for Wait(0.3f) must turn the preview camera by between
		// 1 and 90 degrees. DeltaAngle maps eulerAngles.y from 0..360 to -180..180, so a turn the
		// other way would fail.
		Touch(0, TouchPhase.Began, 1.1f, -0.4f);
		Wait(0.3f);
		Assert.InRange(Mathf.DeltaAngle(0, s.mainCamera.transform.eulerAngles.y), 1f, 90f);
		Touch(0, TouchPhase.Ended, 1.1f, -0.4f);
		Tap(s.uibBack);
		// Back hands control to the settings probe exactly once.
		Assert.Equal(1, settings.registered);
	}

	[Fact]
	public void Job06_TheFirstLaunchAsksTheLanguageWhichTranslatesTheTextsAndLaterLaunchesOpenTheMainMenu()
	{
		// Each launch registers how the main menu scene is built, builds the logo scene with a
		// Spanish resource entry and steps two frames, which in this test is enough for the logo
		// scene to load the main menu.
		System.Action launch = delegate
		{
			StandIn.RegisterScene((int)Level.Type.MainMenu, "MainMenu", delegate { Interface(); MainMenuScene(); });
			LogoScene.Build(delegate(Constants c)
			{
				Constants.SystemLanguagePairString spanish = new Constants.SystemLanguagePairString();
				spanish.key = SystemLanguage.Spanish;
				spanish.data = "Spanish";
				LogoScene.Serialize(c, "languageResurceFilesValues", new Constants.SystemLanguagePairString[] { spanish });
			});
			StandIn.Step(0.02f);
			StandIn.Step(0.02f);
		};
		// At the first launch no language has been chosen, so the language screen opens with its
		// texts still untranslated.
		StandIn.Relaunch();
		launch();
		Assert.True(language.uilCurrent.show);
		Assert.False(mainMenu.uilCurrent.show);
		Assert.Equal("num_format ", text.textMesh.text);
		Assert.Equal("num_format ", settingsText.textMesh.text);

		// The second button picks Spanish. Both texts are translated again, including the one on
		// the hidden settings screen, and control moves on to the main menu.
		Tap(language.uibLanguages[1]);
		Assert.Equal(SystemLanguage.Spanish, Localization.current.language);
		Assert.Equal("{0:0.#} ", text.textMesh.text);
		Assert.Equal("{0:0.#} ", settingsText.textMesh.text);
		Assert.True(mainMenu.uilCurrent.show);
		Assert.False(signs[0].show);
		Assert.True(signs[1].show);
		// A second launch keeps the choice across Relaunch and opens the main menu directly.
		StandIn.Relaunch();
		launch();
		Assert.True(mainMenu.uilCurrent.show);
		Assert.False(language.uilCurrent.show);
		// numFormat must write 12.5 the way "0.#" does and 7 as plain "7".
		Assert.Equal(12.5f.ToString("0.#") + " " + 7, string.Format(Constants.current.numFormat, 12.5f) + " " + string.Format(Constants.current.numFormat, 7));
	}

	[Fact]
	public void Job20_BackButtonQuitsOnAndroidOnly()
	{
		// On the default platform, Escape is not expected to quit.
		Node("back").AddComponent<BackButtonController>();
		Activate();
		StandIn.PressKey(KeyCode.Escape);
		StandIn.Step(0.02f);
		Assert.False(StandIn.quitRequested);
		StandIn.platform = RuntimePlatform.Android;
		// A fresh controller outside the root is active at once; it gets a frame to start under
		// Android before Escape is pressed.
		new GameObject("back").AddComponent<BackButtonController>();
		StandIn.Step(0.02f);
		StandIn.PressKey(KeyCode.Escape);
		StandIn.Step(0.02f);
		Assert.True(StandIn.quitRequested);
	}

	[Fact]
	public void HudPadSteersThePlayerUntilReleasedOrLeftAndButtonsOpenShootAndGameMenu()
	{
		HUDController hud = Hud();
		Probe shoot = Menu<Probe>("shoot"), gameMenu = Menu<Probe>("game menu");
		hud.mcShoot = shoot;
		hud.mcGameMenu = gameMenu;
		Activate();
		hud.GetDelegateControl(null);

		// A touch at -0.5, to the right of the pad's centre at -0.8, gives a positive stick x;
		// moving to -1.1 gives a negative one, and ending the touch zeroes it.
		Touch(0, TouchPhase.Began, -0.5f, -0.4f);
		Assert.True(hud.player.joystick.x > 0.2f);
		Touch(0, TouchPhase.Moved, -1.1f, -0.4f);
		Assert.True(hud.player.joystick.x < -0.2f);
		Touch(0, TouchPhase.Ended, -1.1f, -0.4f);
		Assert.True(hud.player.joystick == Vector2.zero);
		Tap(hud.uibShoot);
		Assert.Equal(1, shoot.registered);
		// Shoot returns control, so the HUD registers its buttons again.
		shoot.Go(hud);
		// With finger 0 still on the pad, finger 1 taps pause. The game menu takes control and the
		// stick is expected to be back at zero, so leaving the HUD has to release the pad.
		Touch(0, TouchPhase.Began, -0.5f, -0.4f);
		Touch(1, TouchPhase.Began, 1.2f, 0.8f);
		Touch(1, TouchPhase.Ended, 1.2f, 0.8f);
		Assert.Equal(1, gameMenu.registered);
		Assert.True(hud.player.joystick == Vector2.zero);
	}

	[Fact]
	public void BitesThatTakeTheDiversHealthEndTheDiveInTheResults()
	{
		HUDController hud = Hud();
		Probe post = Menu<Probe>("post");
		hud.mcPost = post;
		Predator shark = Node("shark").AddComponent<Predator>();
		Activate();
		hud.GetDelegateControl(null);
		// Attack makes the diver the shark's target. Four bites are expected to leave the diver
		// alive and the fifth to end the dive, with post taking control a frame later.
		shark.Attack(hud.player);

		for (int i = 0; i < 4; i++)
			shark.Bite();
		StandIn.Step(0.02f);
		Assert.Equal(0, post.registered);
		shark.Bite();
		StandIn.Step(0.02f);
		Assert.Equal(1, post.registered);
	}

	[Fact]
	public void EditionComesFromTheBundleIdAndAnUnknownOneIsTheFreeLite()
	{
		// With no bundle entry, the edition falls back to Lite, the free edition.
		Assert.Equal(RuntimeAppInfo.Type.Lite, RuntimeAppInfo.current.type);
		Assert.True(RuntimeAppInfo.current.isFree);
		Constants.StringPairRuntimeAppInfo pro = new Constants.StringPairRuntimeAppInfo();
		pro.key = Constants.current.defaultBundleID;
		pro.data = RuntimeAppInfo.Type.Pro;
		// A Pro entry for the default bundle id is serialized after current has already been read,
		// and isFree still changes, so the edition is not fixed at the first read.
		LogoScene.Serialize(constants, "bundleIDValues", new Constants.StringPairRuntimeAppInfo[] { pro });
		Assert.False(RuntimeAppInfo.current.isFree);
	}

	[Fact]
	public void HandOverIsDirectUnlessAMovingOrDelayingDecoratorInTheLeavingChainMakesIt()
	{
		Probe a = Menu<Probe>("a"), c = Menu<Probe>("c");
		GameObject rig = Node("rig");
		ElementPath home = Node("home").AddComponent<ElementPath>(), away = Node("away").AddComponent<ElementPath>();
		// Two path nodes under rig, with away 10 along z; the driver moves the camera object and
		// starts at home.
		home.transform.parent = away.transform.parent = rig.transform;
		home.pathNode = away.pathNode = new GameObject[0];
		away.transform.position = new Vector3(0, 0, 10);
		GODriver driver = Node("driver").AddComponent<GODriver>();
		driver.target = Node("camera").transform;
		driver.node = home;
		MoveDecorator move = Add<MoveDecorator>(a);
		MoveDecorator.Data toC = new MoveDecorator.Data();
		toC.mc = c;
		toC.ePath = away;
		move.pathes = new MoveDecorator.Data[] { toC };
		move.goDrimer = driver;
		// move waits 0.5 s, longer than the delay decorator, which the first part shows finishing
		// after the Go frame and within 0.4 s.
		move.delay = 0.5f;
		DelayDelegateDecorator delay = Add<DelayDelegateDecorator>(a);
		// delay is chained after the hide decorator that Menu made, so leaving a runs hide and
		// then the delayed hand-over.
		a.delegateDecorator.decorator = delay;
		Activate();
		a.GetDelegateControl(null);
		a.Go(c);
		Assert.Equal(0, c.registered);
		Wait(0.4f);
		Assert.Equal(1, c.registered);
		Assert.Same(a, c.mcParent);
		c.Go(a);
		// This is a's second registration, since a took control once at the start.
		Assert.Equal(2, a.registered);

		// With move in place of delay, c has not arrived after 0.4 s but has after 0.6 s, matching
		// move's 0.5 s, and by then the camera is past halfway to away (z 10).
		a.delegateDecorator.decorator = move;
		a.Go(c);
		Wait(0.4f);
		Assert.Equal(1, c.registered);
		Wait(0.2f);
		Assert.Equal(2, c.registered);
		Assert.True(driver.target.position.z > 5);

		// Both in the chain: the first to finish hands over, the other finds it done.
		c.Go(a);
		move.decorator = delay;
		a.Go(c);
		Wait(1f);
		// After a full second, c's registrations rise by exactly one, to 3.
		Assert.Equal(3, c.registered);
	}

	[Fact]
	public void CameraMoveEndsAtItsNodeAndTheWayBackEndsAtTheNodeItLeft()
	{
		ElementPath home = Node("home").AddComponent<ElementPath>(), away = Node("away").AddComponent<ElementPath>();
		away.transform.parent = home.transform;
		home.pathNode = away.pathNode = new GameObject[0];
		away.transform.position = new Vector3(3, 0, 10);
		// Four path entries are set, but once the nodes start the test expects away to hold only
		// two.
		away.path = new Vector3[4];
		GODriver driver = Node("driver").AddComponent<GODriver>();
		driver.target = Node("camera").transform;
		driver.node = home;
		Activate();
		// The camera is moved off home before the first move, so the exact equality checks below
		// show that each move ends at its node.
		driver.target.position = new Vector3(0, 2, 0);
		Assert.Equal(2, away.path.Length);

		driver.MoveToPoint(away, 0.5f);
		Wait(1f);
		Assert.True(driver.target.position == away.transform.position);
		driver.MoveToPoint(home, 0.5f);
		Wait(1f);
		Assert.True(driver.target.position == home.transform.position);
	}

	[Fact]
	public void ArrivingChainRunsBeforeRegisterButtonsAndControlIsTakenAndGivenOnce()
	{
		Probe a = Menu<Probe>("a"), b = Menu<Probe>("b");
		Activate();
		a.Go(b);
		// Before a holds control, Go does nothing: b does not register and a does not unregister.
		Assert.Equal(0, b.registered + a.unregistered);
		a.GetDelegateControl(null);
		// A second GetDelegateControl while a already holds control is ignored: there is still one
		// registration, and b does not become a's parent.
		a.GetDelegateControl(b);
		Assert.Equal(1, a.registered);
		Assert.True(a.shownOnRegister);
		Assert.Null(a.mcParent);
		a.Go(b);
		// Giving control to b twice hands over only once.
		a.Go(b);
		Assert.Equal(1, a.unregistered);
		Assert.Equal(1, b.registered);
		Assert.Same(b, a.delegateController);
		Assert.False(a.uilCurrent.show);
	}
}
