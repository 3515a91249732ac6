using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

// Wallet, locations, recommendation and purchase, ads and waiting, results, leaderboard sync, game menu and resume.
public class LocationsResultsTests : IDisposable
{
	Constants constants;
	/// <summary>
	/// Game objects Make created inactive, switched on together by Activate once every field is
	/// wired.
	/// </summary>
	List<GameObject> built = new List<GameObject>();
	/// <summary>
	/// x of the next Button; each sits 0.3 to the right of the last, starting at −1.35.
	/// </summary>
	float nextX;
	ChoosingController chooser;
	WaitingController waiting;
	UIButton lagoon, shallow;
	UIIndicator[] path;
	PostController post;
	PostingController posting;

	public LocationsResultsTests()
	{
		StandIn.Reset();
		OpenFeint.isOnline = true;
		OpenFeint.scores.Clear();
		FacebookIOS.posts.Clear();
		FacebookAndroid.posts.Clear();
		GameCenterBinding.scores.Clear();
		GameCenterBinding.shown.Clear();
		// The scene's Constants: language file, Lagoon unlocked, ad and board parameters per edition.
		constants = new GameObject("Constants").AddComponent<Constants>();
		Set("languageResurceFilesValues", new[] { new Constants.SystemLanguagePairString { key = SystemLanguage.English, data = "English" } });
		Set("defaultLevelUnlockStateValue", new[] { new Constants.LevelTypePairBool { key = Level.Type.Lagoon, data = true } });
		Set("adMobParamsValue", new[] {
			new Constants.RuntimeAppInfoPairAdMobParams { key = RuntimeAppInfo.Type.Lite, data = new Constants.AdMobParams { id = "lite" } },
			new Constants.RuntimeAppInfoPairAdMobParams { key = RuntimeAppInfo.Type.Pro, data = new Constants.AdMobParams { id = "pro" } } });
		Set("inneractiveParamsValue", new[] { new Constants.RuntimeAppInfoPairInneraciveParams { key = RuntimeAppInfo.Type.Lite, data = new Constants.InneractiveParams() } });
		Set("openfeintParamsValue", new[] { new Constants.RuntimeAppInfoPairOpenFeintParams { key = RuntimeAppInfo.Type.Lite, data = new Constants.OpenFeintParams() } });
		// Result(1, 13, Lagoon) comes out as caught 1 fish, 13 kg in Lagoon, so {1} takes the fish
		// count, {0} the weight and {2} the location.
		Set("facebookParamsValue", new[] { new Constants.FacebookMethodsPairStringParams { key = Facebook.MethodField.message, data = "caught {1} fish, {0} kg in {2}" } });
		Interface();
	}

	public void Dispose()
	{
		OpenFeint.isOnline = true;
	}

	/// <summary>
	/// Writes the named serialized field of constants through LogoScene.Serialize.
	/// </summary>
	void Set(string field, object value)
	{
		LogoScene.Serialize(constants, field, value);
	}

	void Interface()
	{
		ScreensTests.Interface();
		// Each rebuild of the interface restarts the button row, so a loaded scene that calls this
		// lays its buttons out from the left again.
		nextX = -1.35f;
	}

	// Lagoon's scene: the interface, nothing more unless the test builds it.
	void Dive()
	{
		StandIn.RegisterScene((int)Level.Type.Lagoon, "Lagoon", Interface);
		Level.current.Load(Level.Type.Lagoon);
	}

	T Make<T>() where T : Component
	{
		GameObject g = new GameObject(typeof(T).Name);
		// Kept inactive so its component does not start before the test has set its fields.
		g.active = false;
		built.Add(g);
		return g.AddComponent<T>();
	}

	T Screen<T>() where T : MenuController
	{
		T mc = Make<T>();
		mc.uilCurrent = UIElement.Create<UILayer>();
		return mc;
	}

	void Activate()
	{
		foreach(GameObject g in built)
			g.active = true;
		// Cleared so the next batch of Make calls is switched on by its own Activate.
		built.Clear();
	}

	StartMenuController First(Level.Param param, MenuController mc, params MenuController[] mcs)
	{
		StartMenuController start = Make<StartMenuController>();
		// A single case sends the given Level.Param to mc; mcs is the list of screens it is given.
		start.mcCase = new[] { new StartMenuController.Pair { param = param, mc = mc } };
		start.mcs = mcs;
		return start;
	}

	UIButton Button()
	{
		UIButton b = UIElement.Create<UIButton>();
		// With y 0 and z 1 the buttons land at x −1.35, −1.05, −0.75 and so on, and registering
		// them with the manager lets taps reach them.
		b.position = new Vector3(nextX, 0, 1);
		nextX += 0.3f;
		UIManager.current.AddElement(b);
		return b;
	}

	UITextView Text()
	{
		return Make<TextMesh>().gameObject.AddComponent<UITextView>();
	}

	PurchaseController Purchase()
	{
		PurchaseController pc = Make<PurchaseController>();
		pc.uitvStatus = Text();
		pc.messageWait = "wait";
		pc.messageSuccess = "bought";
		pc.messageFailed = "failed";
		return pc;
	}

	LocationInfo Location(Level.Type type, int price, UIButton b)
	{
		LocationInfo l = Make<LocationInfo>();
		l.location = type;
		l.price = price;
		l.uiButton = b;
		return l;
	}

	// The main menu after a dive (param Level): the chooser with an ad, Lagoon bought, ShallowWater for 200
	// along a four-point path; ADController routes it to the waiting or the loading screen.
	void Chooser()
	{
		// With param Level, the start controller's single case opens the chooser.
		Level.current.param = Level.Param.Level;
		chooser = Screen<ChoosingController>();
		First(Level.Param.Level, chooser, chooser);
		ADDecorator ad = Make<ADDecorator>();
		ad.showAD = true;
		chooser.getDecorator = ad;
		ADController ads = Make<ADController>();
		ads.mcChoosing = chooser;
		ads.mcGameMenu = Screen<GameMenuController>();
		ads.mcLoading = Screen<LoadingController>();
		ads.mcWaiting = waiting = Screen<WaitingController>();
		waiting.mcLoading = ads.mcLoading;
		waiting.uibNoADs = Button();
		waiting.uitvText = Text();
		// Together with second and seconds, this gives the 4 seconds text read in Job10.
		waiting.form = "{0} {1}";
		waiting.second = "second";
		waiting.seconds = "seconds";
		waiting.item = "noads";
		waiting.purchaseController = Purchase();
		PathToLocation p = Make<PathToLocation>();
		p.fromScene = Level.Type.Lagoon;
		p.toScene = Level.Type.ShallowWater;
		p.uiiPathPoint = path = new UIIndicator[4];
		for(int i = 0; i < path.Length; i++)
		{
			path[i] = UIElement.Create<UIIndicator>();
			// Each indicator gets a half-size state at index 1, which Path reads as lit.
			path[i].states.Add(new Rect(0, 0, 0.5f, 0.5f));
		}
		chooser.progressController = Make<ProgressController>();
		chooser.progressController.pathToLocation = new[] { p };
		// Lagoon is free and unlocked by the Constants default; ShallowWater costs 200.
		chooser.locations = new[] { Location(Level.Type.Lagoon, 0, lagoon = Button()), Location(Level.Type.ShallowWater, 200, shallow = Button()) };
		Activate();
		StandIn.Step(0.02f);
	}

	int[] Path()
	{
		// 1 where an indicator's uv is narrower than the full width, that is, showing its added
		// half-size state; otherwise 0.
		int[] states = new int[path.Length];
		for(int i = 0; i < path.Length; i++)
			states[i] = path[i].uv.width < 1 ? 1 : 0;
		return states;
	}

	PostingController Posting(Decorator arriving)
	{
		PostingController p = Screen<PostingController>();
		p.uibOk = Button();
		p.uivWait = UIElement.Create<UIView>();
		p.uivOk = UIElement.Create<UIView>();
		p.uitvText = Text();
		p.wait = "wait";
		p.success = "posted";
		p.fail = "failed";
		// The decorator the posting screen runs on arrival: PostDecorator after a dive,
		// SynchronizeDecorator for a sync.
		p.getDecorator = arriving;
		return p;
	}

	// A dive that ends in its results: the spear kills a fish of 13 kg, then the air runs out and the
	// HUD hands over to the results, which go on to the loading screen (no chooser in a dive).
	void Results()
	{
		Dive();
		Player diver = WorldTests.Diver(Vector3.zero);
		diver.MAX_AIR = 3;
		Prey fish = WorldTests.Fish<Prey>(new Vector3(0, 0, 20), 0);
		fish.weight = 13;
		fish.healthValue = 40;
		HUDController hud = Screen<HUDController>();
		hud.uibShoot = Button();
		hud.uibPause = Button();
		hud.uitpJoystick = UIElement.Create<UITouchPad>();
		hud.uitpJoystick.position = new Vector3(1.3f, 0.8f, 1);
		hud.player = diver;
		ShootController shoot = Screen<ShootController>();
		shoot.player = diver;
		shoot.hideOnShoot = new GameObject[0];
		hud.mcShoot = shoot;
		post = Screen<PostController>();
		hud.mcPost = post;
		First(Level.Param.None, hud, hud, shoot, post);
		PostDecorator pd = Make<PostDecorator>();
		posting = Posting(pd);
		// postingDecorator is set through serialization, unlike the fields around it.
		LogoScene.Serialize(post, "postingDecorator", pd);
		post.mcPosting = posting;
		ADController ads = Make<ADController>();
		ads.mcPost = post;
		hud.mcGameMenu = ads.mcGameMenu = Screen<GameMenuController>();
		ads.mcLoading = Screen<LoadingController>();
		post.uibFacebook = Button();
		post.uibGameCenter = Button();
		post.uitvTotalWeight = Text();
		post.uitvFacebookResult = Text();
		post.uitvGameCenterResult = Text();
		post.uitvFishBucks = Text();
		post.facebookText = "fb {0}";
		post.gameCenterTect = "gc {0}";
		Activate();
		// The diver is switched on together with its children; the fish needs only its own object.
		diver.gameObject.SetActiveRecursively(true);
		fish.gameObject.active = true;
		StandIn.Step(0.02f);
		ScreensTests.Tap(hud.uibShoot);
		WorldTests.Run(4);
	}

	[Fact]
	public void Job07_TheScoreButtonPaysBucksThatStopAtTheWalletsTopAndAreKept()
	{
		PlayerPrefs.SetString(Constants.BURSE, "99990");
		Results();
		Assert.Equal("99990", post.uitvFishBucks.text);
		// Paying the Game Center reward of 13 takes 99990 to 100003, which the wallet caps at
		// 99999; a Burse rebuilt after its object is destroyed reads that back from PlayerPrefs.
		ScreensTests.Tap(post.uibGameCenter);
		Assert.Equal(Level.Type.MainMenu, Level.current.type);
		Assert.Equal("1;13;2", PlayerPrefs.GetString(Constants.HIGHSCORE));
		Object.Destroy(Burse.current.gameObject);
		StandIn.Step(0.02f);
		Assert.Equal(99999, Burse.current.ShowMoney());
	}

	[Fact]
	public void Job08_AnUnboughtLocationIsBoughtWithBucksThenChoosingItLoadsIt()
	{
		PlayerPrefs.SetString(Constants.BURSE, "100");
		Chooser();
		// The path to ShallowWater shows its first three points until the location is bought.
		Assert.Equal(new[] { 1, 1, 1, 0 }, Path());
		// 100 is short of the 200 price, so this tap buys nothing.
		ScreensTests.Tap(shallow);
		Assert.False(Level.current.GetBoughtLocations()[Level.Type.ShallowWater]);
		Burse.current.AddSomeMoney(150);
		ScreensTests.Tap(shallow);
		// 150 more makes 250, and the purchase leaves 250 − 200 = 50 and lights the whole path; a
		// tap on a bought location then loads it.
		Assert.Equal(50, Burse.current.ShowMoney());
		Assert.Equal(new[] { 1, 1, 1, 1 }, Path());
		ScreensTests.Tap(shallow);
		Assert.Equal(Level.Type.ShallowWater, Level.current.type);
		Assert.Equal(Level.Param.None, Level.current.param);
		Assert.True(Level.current.GetBoughtLocations()[Level.Type.ShallowWater]);
	}

	[Fact]
	public void Job09_TheNextUnboughtItemIsOfferedAnUnpaidBuyGivesTheButtonsBackAndContinueOpensTheInventory()
	{
		// Radar counts as already bought, so Fins, next in the item pool, is the one offered.
		PlayerPrefs.SetString("Items", "Radar");
		InventoryController inventory = Screen<InventoryController>();
		RecommendationController rec = Screen<RecommendationController>();
		RecommendationStartUp up = Make<RecommendationStartUp>();
		up.start = First(Level.Param.None, inventory, rec, inventory);
		up.mcRecommendation = rec;
		up.mcInventory = inventory;
		inventory.uibContinue = Button();
		inventory.items = new ItemInfo[0];
		rec.uibContinue = Button();
		rec.mcInventory = inventory;
		rec.fishBucks = Text();
		rec.itemStore = Make<ItemStore>();
		rec.itemStore.buyanleItems = new Item[0];
		rec.purchaseController = Purchase();
		rec.itemPool = new[] { Item.ItemType.Radar, Item.ItemType.Fins };
		rec.itemPosition = new Vector3(1.2f, 0, 1);
		rec.uidItems = Make<UIDictionary>();
		ItemInfo fins = Make<ItemInfo>();
		fins.name = fins.itemName = "Fins";
		fins.item = Make<Fins>();
		fins.transform.parent = rec.uidItems.transform;
		fins.uiButton = UIElement.Create<UIButton>();
		fins.uiButton.transform.parent = fins.transform;
		Activate();
		StandIn.Step(0.02f);
		InAppPurchase iap = (InAppPurchase)Object.FindObjectOfType(typeof(InAppPurchaseIOSAdapter));
		List<string> asked = new List<string>();
		iap.OnFailed += delegate(InAppPurchase i, string item) { asked.Add(item); };
		Assert.Equal("Fins", rec.uibBuy.transform.parent.gameObject.GetComponent<ItemInfo>().itemName);
		ScreensTests.Tap(rec.uibBuy);
		Assert.Equal("failed", rec.purchaseController.uitvStatus.text);
		ScreensTests.Tap(rec.uibBuy);
		Assert.Equal(new[] { "Fins", "Fins" }, asked);
		ScreensTests.Tap(rec.uibContinue);
		Assert.Same(rec, inventory.mcParent);
	}

	[Fact]
	public void Job10_AFreeEditionWaitsWithAnAdThenLoadsAndAnUnpaidNoAdsKeepsTheAd()
	{
		ADManager.Create<AdMobIOSAdapter>();
		Chooser();
		AdMobIOS admob = (AdMobIOS)Object.FindObjectOfType(typeof(AdMobIOS));
		// No bundle ID is mapped here, and the ad is up on the chooser.
		Assert.True(admob.show);
		ScreensTests.Tap(lagoon);
		// Choosing Lagoon opens the waiting screen, which moves the ad to its own adPosition.
		Assert.True(admob.position == waiting.adPosition);
		// A tick shows the time left before it counts the frame.
		StandIn.Step(0.02f);
		StandIn.Step(1.5f);
		StandIn.Step(0.02f);
		Assert.Equal("4 seconds", waiting.uitvText.text);
		ScreensTests.Tap(waiting.uibNoADs);
		Assert.Equal("failed", waiting.purchaseController.uitvStatus.text);
		// An unpaid no-ads purchase leaves the ad up; seven more one-second frames finish the
		// wait, load Lagoon and hide the ad.
		Assert.True(admob.show);
		for(int i = 0; i < 7; i++)
			StandIn.Step(1);
		Assert.Equal(Level.Type.Lagoon, Level.current.type);
		Assert.False(admob.show);
	}

	[Fact]
	public void Job12_TheFacebookButtonPaysThenThePostingScreenPostsTheResultAndGoesOn()
	{
		Results();
		// 13 kg gives a Facebook reward of 26, twice the Game Center reward of 13.
		Assert.Equal("13", post.uitvTotalWeight.text);
		Assert.Equal("fb 26", post.uitvFacebookResult.text);
		Assert.Equal("gc 13", post.uitvGameCenterResult.text);
		ScreensTests.Tap(post.uibFacebook);
		// Tapping Facebook pays its 26 and opens the posting screen, whose PostDecorator has
		// already posted by the next line.
		Assert.Equal(26, Burse.current.ShowMoney());
		Assert.Equal("posted", posting.uitvText.text);
		Assert.Equal("caught 1 fish, 13 kg in Lagoon", FacebookIOS.posts[0][0]);
		// Posting leaves param Level, the value the chooser's start case in Chooser is keyed on.
		Assert.Equal(Level.Param.Level, Level.current.param);
		ScreensTests.Tap(posting.uibOk);
		Assert.Equal(Level.Type.MainMenu, Level.current.type);
	}

	[Fact]
	public void OnAndroidTheResultIsPostedAsTheMessage()
	{
		StandIn.platform = RuntimePlatform.Android;
		// On Android the post goes through FacebookAndroid, keyed by message.
		Creatable.Create<FacebookPublisher>().PostResult(new Statistic.Result(1, 13, Level.Type.Lagoon));
		Assert.Equal("caught 1 fish, 13 kg in Lagoon", FacebookAndroid.posts[0]["message"]);
	}

	[Fact]
	public void Job13_SyncPostsEachKeptResultDropsItAndShowsTheBoard()
	{
		LocalPublisher local = Creatable.Create<LocalPublisher>();
		// Not on Android, so the sync goes to Game Center, where 12.5 kg arrives as 12 and each
		// board is named after its location in lower case.
		local.PostResult(new Statistic.Result(3, 12.5f, Level.Type.Lagoon));
		local.PostResult(new Statistic.Result(1, 5, Level.Type.DeepWater));
		PostingController sync = Posting(Make<SynchronizeDecorator>());
		First(Level.Param.None, sync, sync);
		Activate();
		StandIn.Step(0.02f);
		Assert.Equal(new[] { new KeyValuePair<string, long>("lagoon", 12), new KeyValuePair<string, long>("deepwater", 5) }, GameCenterBinding.scores);
		Assert.Equal(0, local.GetLeaderboard().length);
		Assert.Equal(new[] { "highscores" }, GameCenterBinding.shown);
		Assert.Equal("posted", sync.uitvText.text);
	}

	[Fact]
	public void Job17_ThePauseMenuResumesAndExitSavesTheDiveThatAResumedLevelLoadsAndLeavesForTheMainMenuScreen()
	{
		HUDController hud = null;
		GameMenuController menu = null;
		// The scene builder runs on every load of Lagoon, so hud, menu and the player are new
		// objects after the second load below.
		StandIn.RegisterScene((int)Level.Type.Lagoon, "Lagoon", delegate
		{
			Interface();
			hud = Screen<HUDController>();
			menu = Screen<GameMenuController>();
			StartMenuController start = First(Level.Param.None, hud, hud, menu);
			// A second case lets a load with param Resume also start on the HUD.
			start.mcCase = new[] { start.mcCase[0], new StartMenuController.Pair { param = Level.Param.Resume, mc = hud } };
			hud.uibShoot = Button();
			hud.uibPause = Button();
			hud.uitpJoystick = UIElement.Create<UITouchPad>();
			hud.uitpJoystick.position = new Vector3(1.3f, 0.8f, 1);
			hud.player = Make<Player>();
			hud.mcGameMenu = menu;
			menu.uibResume = Button();
			menu.uibExit = Button();
			menu.mcLoading = Screen<LoadingController>();
			GamePauseDecorator pause = Make<GamePauseDecorator>();
			pause.pause = true;
			menu.getDecorator = pause;
			menu.delegateDecorator = Make<SaveDataDecorator>();
			menu.delegateDecorator.decorator = Make<GamePauseDecorator>();
			// The player's object is what DataStorage saves on exit and brings back on the resumed
			// load.
			Make<DataStorage>().elements = new[] { hud.player.gameObject };
			Activate();
		});
		Level.current.Load(Level.Type.Lagoon);
		StandIn.Step(0.02f);
		ScreensTests.Tap(hud.uibPause);
		Assert.True(Game.current.pause);
		ScreensTests.Tap(menu.uibResume);
		Assert.False(Game.current.pause);
		hud.player.transform.position = new Vector3(1, 2, 3);
		ScreensTests.Tap(hud.uibPause);
		Vector3 saved = hud.player.position;
		ScreensTests.Tap(menu.uibExit);
		Assert.Equal(Level.Type.MainMenu, Level.current.type);
		Assert.Equal(Level.Type.Lagoon, Level.current.resumeLevel);
		Level.current.param = Level.Param.Resume;
		// The new player from the rebuilt scene comes back at the saved position, y 2 included.
		Level.current.Load(Level.current.resumeLevel);
		Assert.True(hud.player.position == saved && saved.y == 2);
		StandIn.Step(0.02f);
		ScreensTests.Tap(hud.uibPause);
		ScreensTests.Tap(menu.uibExit);
		// Leaving a resumed dive clears the Resume param.
		Assert.Equal(Level.Param.None, Level.current.param);
	}

	[Fact]
	public void LocalBoardKeepsPerLocationTheHeaviestResultThenTheOneWithFewerFish()
	{
		LocalPublisher local = Creatable.Create<LocalPublisher>();
		// Lagoon keeps the 10 kg result with 2 fish over the one with 3, and the 8 kg result loses
		// on weight; Dino's 4 kg result stands alone.
		local.PostResult(new Statistic.Result(3, 10, Level.Type.Lagoon));
		local.PostResult(new Statistic.Result(1, 8, Level.Type.Lagoon));
		local.PostResult(new Statistic.Result(2, 10, Level.Type.Lagoon));
		local.PostResult(new Statistic.Result(5, 4, Level.Type.Dino));
		// The board is read by a new LocalPublisher after the old one is destroyed, so its
		// contents come from storage.
		Object.Destroy(local.gameObject);
		StandIn.Step(0.02f);
		LocalPublisher.LocalLeaderboard board = Creatable.Create<LocalPublisher>().GetLeaderboard();
		Assert.Equal(2, board.length);
		Assert.Equal(2, board.Get(Level.Type.Lagoon).count);
		Assert.Equal(4f, board.Get(Level.Type.Dino).weight);
		Assert.Null(board.Get(Level.Type.DeepWater));
	}

	[Fact]
	public void WalletRefusesMoreThanItHoldsAndNeverGoesBelowZero()
	{
		Burse.current.AddSomeMoney(50);
		Assert.False(Burse.current.GetSomeMoney(60));
		Assert.Equal(50, Burse.current.ShowMoney());
		Assert.True(Burse.current.GetSomeMoney(50));
		// A negative amount that would take the wallet below zero leaves 0, and the wallet is
		// written to PlayerPrefs as text.
		Burse.current.AddSomeMoney(-10);
		Assert.Equal(0, Burse.current.ShowMoney());
		Assert.Equal("0", PlayerPrefs.GetString(Constants.BURSE));
	}

	[Fact]
	public void PurchasesCarryTheEditionSuffixAnswersLoseItAndAPaidNoAdsTurnsAdsOff()
	{
		StandIn.platform = RuntimePlatform.Android;
		Set("itemSuffixValues", new[] { new Constants.RuntimeAppInfoPairString { key = RuntimeAppInfo.Type.Lite, data = ".lite" } });
		ADManager.Create<InneractiveAndroidAdapter>();
		Chooser();
		Inneractive ad = (Inneractive)Object.FindObjectOfType(typeof(Inneractive));
		InAppPurchaseAndroid billing = (InAppPurchaseAndroid)Object.FindObjectOfType(typeof(InAppPurchaseAndroid));
		InAppPurchase iap = (InAppPurchase)Object.FindObjectOfType(typeof(InAppPurchaseAndroidAdapter));
		string asked = null, answered = null;
		iap.OnFailed += delegate(InAppPurchase i, string item) { asked = item; };
		waiting.purchaseController.OnFailedJob = delegate(string item) { answered = item; };
		// The store is asked for Gun with the Lite suffix .lite, while the failure reaches the
		// purchase controller as plain Gun.
		waiting.purchaseController.BuyItem("Gun");
		Assert.Equal("Gun.lite", asked);
		Assert.Equal("Gun", answered);
		ScreensTests.Tap(lagoon);
		Assert.True(ad.show);
		// The test, not the stand-in, pays: the stand-in's refusal is held back and a success raised.
		billing.OnFailed = null;
		ScreensTests.Tap(waiting.uibNoADs);
		// Raised by hand for the suffixed no-ads item: ads are turned off and hidden, and the next
		// frame ends the wait and loads Lagoon.
		billing.OnSuccess(billing, "noads.lite");
		Assert.False(ADManager.current.useADs);
		Assert.False(ad.show);
		StandIn.Step(0.02f);
		Assert.Equal(Level.Type.Lagoon, Level.current.type);
	}

	[Fact]
	public void APaidEditionShowsNoAdsAndGoesStraightToLoading()
	{
		// The bundle ID is mapped to Pro, so AdMob is set up with the pro id and the wait is
		// skipped.
		Set("bundleIDValues", new[] { new Constants.StringPairRuntimeAppInfo { key = "com.example.test", data = RuntimeAppInfo.Type.Pro } });
		ADManager.Create<AdMobIOSAdapter>();
		Chooser();
		AdMobIOS admob = (AdMobIOS)Object.FindObjectOfType(typeof(AdMobIOS));
		Assert.Equal("pro", admob.id);
		ScreensTests.Tap(lagoon);
		Assert.Equal(Level.Type.Lagoon, Level.current.type);
		Assert.False(admob.show);
	}

	[Fact]
	public void ABoardJobAskedWhileOneIsPendingFailsAndLeavesThePendingOneAlone()
	{
		GameCenterAdapter board = Creatable.Create<GameCenterAdapter>();
		List<string> told = new List<string>();
		board.onPostFailed += delegate { told.Add("post failed"); };
		board.onLeaderboardsShowFailed += delegate { told.Add("show failed"); };
		board.onPostSuccess += delegate { told.Add("posted"); };
		bool asked = false;
		// Asked while the first post is being reported.
		Action<string> again = delegate
		{
			if (asked) return;
			asked = true;
			board.Post(Level.Type.Dino, 5);
			board.Show();
		};
		// reportScoreFinished is static, so the handler is removed right after the first post to
		// keep it out of other tests.
		GameCenterManager.reportScoreFinished += again;
		board.Post(Level.Type.Lagoon, 12);
		GameCenterManager.reportScoreFinished -= again;
		Assert.Equal(new[] { new KeyValuePair<string, long>("lagoon", 12) }, GameCenterBinding.scores);
		Assert.Empty(GameCenterBinding.shown);
		// Both requests made while the post is pending fail at once, and the first post's success
		// is reported only after them.
		Assert.Equal(new[] { "post failed", "show failed", "posted" }, told);
	}

	[Fact]
	public void AnOfflineBoardFailsTheSyncAndKeepsTheResults()
	{
		StandIn.platform = RuntimePlatform.Android;
		// On Android the board is OpenFeint; offline, the sync fails but leaves Ok enabled and the
		// result on the local board.
		OpenFeint.isOnline = false;
		LocalPublisher local = Creatable.Create<LocalPublisher>();
		local.PostResult(new Statistic.Result(3, 12, Level.Type.Lagoon));
		PostingController sync = Posting(Make<SynchronizeDecorator>());
		First(Level.Param.None, sync, sync);
		Activate();
		StandIn.Step(0.02f);
		Assert.Equal("failed", sync.uitvText.text);
		Assert.False(sync.uibOk.disable);
		Assert.Equal(1, local.GetLeaderboard().length);
		Assert.Empty(OpenFeint.scores);
	}
}
