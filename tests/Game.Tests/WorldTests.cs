/*
 * Builds small worlds from inactive objects, such as zones joined by gates, fish with behaviour
 * chains, a diver with speargun and spear, store and inventory screens, and effects. It turns them
 * on with On, runs them in 0.1 s frames with Run and checks the results: purchases and their item
 * effects, predator and prey behaviours, diving, air and damage, lightning, water and camera
 * effects, quality picks and paths across zones. Node adds a behaviour with empty next and
 * deactivate lists, chains are linked through nextBehaviors, FirstBehavior starts them, and End
 * parks a chain in a long wait whose isActive shows it was reached.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using UnityEngine;
using Xunit;

public class WorldTests
{
	public WorldTests()
	{
		StandIn.Reset();
		new GameObject("Constants").AddComponent<Constants>();
	}

	// Built inactive, as a scene holds it until it is activated.
	static T Make<T>(string name, Vector3 at) where T : Component
	{
		GameObject go = new GameObject(name);
		go.active = false;
		go.transform.position = at;
		return go.AddComponent<T>();
	}

	static void On(params Component[] all)
	{
		// Only each given object is activated, not its children, which is why Job16 turns the
		// speargun tree on separately.
		foreach (Component c in all) c.gameObject.active = true;
	}

	internal static void Run(float seconds)
	{
		// Runs RoundToInt(seconds / 0.1) frames of 0.1 s: Run(1.5f) is 15 frames, Run(0.1f) is
		// one, and anything under 0.05 s runs none.
		for (int i = Mathf.RoundToInt(seconds / 0.1f); i > 0; i--) StandIn.Step(0.1f);
	}

	// Zones 100 apart along x, each joined to the next by a gate halfway.
	static Gate[] BuildMap(int count)
	{
		Zone[] zones = new Zone[count];
		Gate[] gates = new Gate[count - 1];
		for (int i = 0; i < count; i++)
		{
			// BuildMap(3) gives zones of radius 30 at x 0, 100 and 200, and gates of radius 1 at x
			// 50 and 150.
			zones[i] = Make<Zone>("Zone", new Vector3(100 * i, 0, 0));
			zones[i].radius = 30;
			zones[i].tag = Tags.Zone;
			On(zones[i]);
		}
		for (int i = 1; i < count; i++)
		{
			gates[i - 1] = Make<Gate>("Gate", new Vector3(100 * i - 50, 0, 0));
			gates[i - 1].zones = new Zone[] { zones[i - 1], zones[i] };
			gates[i - 1].radius = 1;
			gates[i - 1].tag = Tags.Gate;
			On(gates[i - 1]);
		}
		// The map is made after every zone and gate is already on.
		On(Make<Map>("Map", Vector3.zero));
		return gates;
	}

	internal static T Fish<T>(Vector3 at, float speed) where T : Fish
	{
		T fish = Make<T>(typeof(T).Name, at);
		fish.speed = speed;
		Predator predator = fish as Predator;
		// A Predator also gets a Jaw child placed one unit ahead on its local z.
		if (predator != null)
		{
			predator.jaw = new GameObject("Jaw").transform;
			predator.jaw.parent = fish.transform;
			predator.jaw.localPosition = Vector3.forward;
		}
		return fish;
	}

	static T Node<T>(Fish fish, TransitionBehaviorAction post) where T : FishBehavior
	{
		T node = fish.gameObject.AddComponent<T>();
		node.postAction = post;
		// Empty lists rather than null, so a node with nothing set simply ends its chain.
		node.nextBehaviors = new FishBehavior[0];
		node.deactiveBihaviors = new FishBehavior[0];
		return node;
	}

	static T Act<T>(Fish fish) where T : TransitionBehaviorAction
	{
		return fish.gameObject.AddComponent<T>();
	}

	static void First(Fish fish, params FishBehavior[] nodes)
	{
		// Every listed node is started together; the Walk and Path tests pass none, and the fish
		// then walks on its own.
		FirstBehavior first = fish.gameObject.AddComponent<FirstBehavior>();
		first.owner = fish;
		first.behaviors = nodes;
	}

	static WaitBehavior End(Fish fish)
	{
		WaitBehavior end = Node<WaitBehavior>(fish, null);
		// A 1000 s wait with no post action, used as a terminal node.
		end.delay = 1000;
		return end;
	}

	internal static Player Diver(Vector3 at)
	{
		// Diver, speargun and spear are made inactive and nested, so On(player) wakes only the
		// diver object.
		Player player = Make<Player>("Diver", at);
		player.speargun = Make<Speargun>("Speargun", at);
		player.speargun.transform.parent = player.transform;
		player.speargun.spear = Make<Spear>("Spear", at);
		player.speargun.spear.transform.parent = player.speargun.transform;
		return player;
	}

	class Hud : MenuController
	{
		/// <summary>
		/// Counts how many times control arrives; Leave gives control away.
		/// </summary>
		public int arrivals;
		protected override void RegisterButtons() { arrivals++; }
		protected override void UnRegisterButtons() {}
		public void Leave(MenuController to) { DelegateControl(to); }
	}

	// The inventory screen with an item card per item, its button at x on the interface camera.
	static InventoryController Inventory(ItemStore store, params Item[] items)
	{
		// The interface camera and UIManager must exist before the cards register their buttons.
		ScreensTests.Interface();
		StandIn.Step(0.02f);
		InventoryController inventory = Make<InventoryController>("Inventory", Vector3.zero);
		inventory.uilCurrent = UIElement.Create<UILayer>();
		inventory.uibContinue = UIElement.Create<UIButton>();
		inventory.itemStore = store;
		inventory.items = new ItemInfo[items.Length];
		for (int i = 0; i < items.Length; i++)
		{
			ItemInfo card = inventory.items[i] = UIElement.Create<ItemInfo>();
			card.item = items[i];
			card.uiButton = UIElement.Create<UIButton>();
			// Cards sit at x = 0.5 * i - 1, so the first is at -1 and the second at -0.5, each
			// registered with UIManager so Tap reaches it.
			card.uiButton.position = new Vector3(0.5f * i - 1, 0, 1);
			UIManager.current.AddElement(card.uiButton);
			card.uiiBought = UIElement.Create<UIIndicator>();
			// One UV state; a bought card is expected to show uv width 0.5.
			card.uiiBought.states.Add(new Rect(0, 0, 0.5f, 0.5f));
		}
		return inventory;
	}

	[Fact]
	public void Job11_CardsBuyItemsWithBucksThatChangeThePlayer_AndASpawnedMedKitHeals()
	{
		// Set before the wallet is first read; buying the tanks, radar and flashlight is expected
		// to leave 100.
		PlayerPrefs.SetString(Constants.BURSE, "1700");
		Player player = Diver(Vector3.zero);
		FlashLightElement lamp = Make<FlashLightElement>("Lamp", Vector3.zero);
		RadarElement radar = Make<RadarElement>("Radar", Vector3.zero);
		radar.mark = new GameObject("Mark");
		radar.mark.active = false;
		radar.scale = 0.1f;
		AirTanks tanks = Make<AirTanks>("AirTanks", Vector3.zero);
		tanks.player = player;
		FlashLight flashLight = Make<FlashLight>("FlashLight", Vector3.zero);
		flashLight.flashLight = lamp;
		Radar radarItem = Make<Radar>("RadarItem", Vector3.zero);
		radarItem.radar = radar;
		ItemStore store = Make<ItemStore>("ItemStore", Vector3.zero);
		store.buyanleItems = new Item[] { tanks, flashLight, radarItem };
		// Only the tanks and the radar get cards; the flashlight is bought straight through the
		// store.
		InventoryController inventory = Inventory(store, tanks, radarItem);
		Prey fish = Fish<Prey>(new Vector3(0, 0, 20), 0);
		// The template lies far from the diver; its copies come at the spawner, on the diver.
		MedKit template = Make<MedKit>("MedKit", new Vector3(0, 500, 0));
		template.gameObject.AddComponent<MeshRenderer>();
		SpawnerController spawner = Make<SpawnerController>("Spawner", Vector3.zero);
		LocationItemController location = Make<LocationItemController>("Items", Vector3.zero);
		location.itemsTemplate = new Item[] { template };
		location.count = new int[] { 1 };
		location.spawners = new SpawnerController[] { spawner };
		location.deltaTime = 1;
		On(player, tanks, flashLight, radarItem, store, inventory, fish, template, spawner, location);
		// Health is lowered to 50 so the spawned med kit's heal can be seen; the expected result
		// is 80.
		player.healthValue = 50;
		player.disable = true;
		inventory.GetDelegateControl(null);

		ScreensTests.Tap(inventory.items[0].uiButton);
		ScreensTests.Tap(inventory.items[1].uiButton);
		store.BuyItem(flashLight);
		// 1.5 s is longer than the location's deltaTime of 1, and its single med kit copy appears
		// at the spawner, on the diver.
		Run(1.5f);

		Assert.Equal(100, Burse.current.ShowMoney());
		Assert.True(store.ContainsItem(Item.ItemType.AirTanks) && store.ContainsItem(Item.ItemType.Radar));
		Assert.Equal(0.5f, inventory.items[1].uiiBought.uv.width);
		Assert.Equal(180f, player.MAX_AIR);
		// Tanks raise MAX_AIR to 180, and air is expected to be full less at most two units of
		// breathing.
		Assert.InRange(player.airValue, 178f, 180f);
		Assert.True(lamp.gameObject.active);
		Transform mark = null;
		foreach (Transform m in radar.transform) mark = m;
		// The fish 20 ahead, at radar scale 0.1, becomes a mark at y 2.
		Assert.Equal(2f, mark.localPosition.y, 3);
		Assert.Equal(80f, player.healthValue);
	}

	[Fact]
	public void ACardRefusedForTooFewBucksLeavesWalletStoreAndCardAsTheyWere()
	{
		PlayerPrefs.SetString(Constants.BURSE, "300");
		ItemStore store = Make<ItemStore>("ItemStore", Vector3.zero);
		Fins fins = Make<Fins>("Fins", Vector3.zero);
		store.buyanleItems = new Item[] { fins };
		InventoryController inventory = Inventory(store, fins);
		On(store, fins, inventory);
		inventory.GetDelegateControl(null);
		// The card's uv is captured before the tap, so the assert can show that the refused buy
		// changed nothing.
		Rect card = inventory.items[0].uiiBought.uv;

		ScreensTests.Tap(inventory.items[0].uiButton);

		Assert.Equal(300, Burse.current.ShowMoney());
		Assert.False(store.ContainsItem(Item.ItemType.Fins));
		Assert.Equal(card, inventory.items[0].uiiBought.uv);
	}

	[Fact]
	public void Job14_APredatorSeesPursuesAndBitesAPreyThatFlees()
	{
		BuildMap(2);
		Prey prey = Fish<Prey>(new Vector3(0, 0, 0), 5);
		// Seeing a predator runs the scare action; watch and flee point at each other, so the prey
		// keeps looping between them.
		LookingForPredators watch = Node<LookingForPredators>(prey, Act<ScarryBehaviorAction>(prey));
		RunAwayBehavior flee = Node<RunAwayBehavior>(prey, Act<NothingToDoBehaviorAction>(prey));
		watch.nextBehaviors = new FishBehavior[] { flee };
		flee.nextBehaviors = new FishBehavior[] { watch };
		First(prey, watch);
		Predator predator = Fish<Predator>(new Vector3(0, 0, 15), 25);
		LookingForPreys look = Node<LookingForPreys>(predator, Act<AttackBehaviorAction>(predator));
		PursueBehavior pursue = Node<PursueBehavior>(predator, Act<BiteBehaviorAction>(predator));
		look.nextBehaviors = new FishBehavior[] { pursue };
		// Both near and lose end in a parked wait, so the chase bites at most once.
		pursue.nearBehaviors = new FishBehavior[] { End(predator) };
		pursue.loseBehaviors = new FishBehavior[] { End(predator) };
		First(predator, look);
		On(prey, predator);

		// After one frame the prey is boosted and fleeing and the predator targets it; after 2
		// more seconds one bite has landed and the prey is more than 5 from its start.
		Run(0.1f);
		Assert.True(prey.isBoost);
		Assert.True(flee.isActive);
		Assert.Same(prey, predator.target);
		Run(2);

		Assert.Equal(100f - predator.damage, prey.healthValue);
		Assert.True((prey.position - Vector3.zero).magnitude > 5);
	}

	[Fact]
	public void Job15_TheDiverTurnsSwimsAndBreathes()
	{
		Player player = Diver(Vector3.zero);
		On(player);

		// Half a second with the stick at rest moves the diver 10 along z.
		Run(0.5f);
		Assert.Equal(new Vector3(0, 0, 10), player.position);
		player.joystick = new Vector2(1, 0);
		Run(0.5f);

		// Full stick turns sensitivity (8) times the game speed factor (20) degrees a second.
		Assert.Equal(80f, player.transform.eulerAngles.y, 2);
		Run(0.1f);
		// At 1.1 s in total, air is one unit below the maximum.
		Assert.Equal(player.MAX_AIR - 1, player.airValue);
	}

	[Fact]
	public void Job16_AShotKillsTheFishOnItsLine_ThenControlReturns()
	{
		Player player = Diver(Vector3.zero);
		Prey fish = Fish<Prey>(new Vector3(0, 0, 20), 0);
		fish.weight = 3;
		fish.healthValue = 40;
		Hud hud = Make<Hud>("HUD", Vector3.zero);
		ShootController shoot = Make<ShootController>("Shoot", Vector3.zero);
		shoot.player = player;
		shoot.hideOnShoot = new GameObject[0];
		On(player, fish, hud, shoot);
		player.speargun.gameObject.SetActiveRecursively(true);
		hud.GetDelegateControl(null);

		// Handing control to shoot disables the diver. Within 0.5 s the shot kills the fish 20
		// ahead and adds its weight of 3 to the statistic, but control only returns to the HUD by
		// 2 s, which re-enables the diver and resets the spear.
		hud.Leave(shoot);
		Assert.True(player.disable);
		Run(0.5f);
		Assert.True(fish == null);
		Assert.Equal(3f, Statistic.current.weight);
		Assert.Equal(1, hud.arrivals);
		Run(1.5f);

		Assert.Equal(2, hud.arrivals);
		Assert.False(player.disable);
		Assert.Equal(Vector3.zero, player.speargun.spear.transform.localPosition);
	}

	[Fact]
	public void Job19_AnEelsLightningFlashesAndGoes()
	{
		BuildMap(2);
		// The effect is kept at y 500, away from the fish; the eel's flash is expected to place a
		// copy of it at the eel, at the origin.
		LightningEmiter effect = Make<LightningEmiter>("Effect", new Vector3(0, 500, 0));
		effect.gameObject.AddComponent<ParticleEmitter>();
		Lightning bolt = Make<Lightning>("Bolt", new Vector3(0, 500, 0));
		bolt.transform.parent = effect.transform;
		bolt.startPoint = effect.transform;
		bolt.endPoint = new GameObject("End").transform;
		bolt.endPoint.parent = effect.transform;
		bolt.endPoint.localPosition = new Vector3(0, 0, 10);
		bolt.particleCount = 6;
		bolt.breaking = 3;
		effect.lightnings = new Lightning[] { bolt };
		effect.time = 0.5f;
		effect.delta = 0.1f;
		Predator eel = Fish<Predator>(new Vector3(0, 0, 0), 5);
		LightningBehaviorAction flash = Act<LightningBehaviorAction>(eel);
		flash.radius = 10;
		flash.lightning = effect.gameObject;
		LookingForAllFish look = Node<LookingForAllFish>(eel, flash);
		look.nextBehaviors = new FishBehavior[] { End(eel) };
		First(eel, look);
		Prey prey = Fish<Prey>(new Vector3(0, 0, 3), 0);
		On(eel, prey);
		effect.gameObject.SetActiveRecursively(true);

		Run(0.2f);
		Assert.True(prey.healthValue < 100);
		LightningEmiter copy = null;
		// The copy is whichever LightningEmiter is not the original.
		foreach (LightningEmiter e in UnityEngine.Object.FindObjectsOfType(typeof(LightningEmiter)))
			if (e != effect) copy = e;
		Assert.Equal(Vector3.zero, copy.transform.position);
		// The copy emits one particle per particleCount, six in all, and is gone once its 0.5 s
		// time has passed.
		Assert.Equal(6, copy.particleEmitter.particles.Length);
		Run(0.6f);

		Assert.True(copy == null);
	}

	[Fact]
	public void Effects_WaterAnimatesFollowTracksFreeCameraLetterboxesMovieRestoresMuteAndQualityPicksTheWater()
	{
		Material sea = new Material(), deep = new Material(), bad = new Material(), good = new Material();
		Water water = Make<Water>("Water", Vector3.zero);
		water.gameObject.AddComponent<MeshRenderer>().sharedMaterial = sea;
		UnderWater under = Make<UnderWater>("UnderWater", Vector3.zero);
		under.gameObject.AddComponent<MeshRenderer>().sharedMaterial = deep;
		Mesh plane = new Mesh();
		plane.vertices = new Vector3[] { new Vector3(-5, 0, -5), new Vector3(5, 0, 5) };
		plane.RecalculateBounds();
		under.gameObject.AddComponent<MeshFilter>().sharedMesh = plane;
		under.cam = new GameObject("Camera").transform;
		under.cam.position = new Vector3(0, -10, 0);
		under.sun = new GameObject("Sun").transform;
		under.sun.position = new Vector3(20, 10, 10);
		Follow follow = Make<Follow>("Follower", Vector3.up);
		follow.target = new GameObject("Target").transform;
		follow.target.position = new Vector3(3, 7, 4);
		follow.transform.rotation = Quaternion.Euler(0, 90, 0);
		Camera view = new GameObject("View").AddComponent<Camera>();
		FreeCamera free = Make<FreeCamera>("FreeCamera", Vector3.zero);
		LogoScene.Serialize(free, "cameras", new Camera[] { view });
		LogoScene.Serialize(free, "etalonProportion", new Vector2(4, 3));
		GenerationCheck check = Make<GenerationCheck>("Check", Vector3.zero);
		GenerationCheckForWater pick = Make<GenerationCheckForWater>("Pick", Vector3.zero);
		pick.gameObject.AddComponent<MeshRenderer>();
		pick.bad = bad;
		pick.good = good;
		On(water, under, follow, free, check, pick);
		Run(0.1f);
		// Start made the timers; 25 fixed ticks of 0.02 s follow.
		StandIn.Step(0.5f);

		Assert.Equal(20 + 2 * Mathf.Sin(0.2f), sea.GetTextureScale("_WaterTex").x, 3);
		Assert.Equal((1 - 40 - 4 * Mathf.Cos(0.4f)) / 2, sea.GetTextureOffset("_WaterTex2").y, 3);
		// Half way from the camera (y -10) to the sun (y 10) lies the plane (10 x 10) at y 0.
		Assert.Equal(-1f, deep.GetTextureOffset("_LightTex").x, 4);
		Assert.Equal(0.5f, deep.GetTextureOffset("_LightTex").y, 4);
		// Follow takes the target's x and z and keeps its own y of 1.
		Assert.Equal(new Vector3(3, 1, 4), follow.transform.position);
		// 480 x 320 held at 4:3 leaves a bar of 1/18 on each side.
		Assert.Equal(1f / 18, view.rect.x, 4);
		Assert.Equal(8f / 9, view.rect.width, 4);
		// Under the default quality GenerationCheck removes itself and the water pick takes the
		// bad material; after High is serialized below, both outcomes flip.
		Assert.True(check == null);
		Assert.Same(bad, pick.renderer.sharedMaterial);

		// Pairs keyed by the default, 0: the Lite edition this build is.
		Constants.RuntimeAppInfoPairQuality high = new Constants.RuntimeAppInfoPairQuality();
		high.data = ScreenInfo.Quality.High;
		LogoScene.Serialize(Constants.current, "qualityValues", new Constants.RuntimeAppInfoPairQuality[] { high });
		Constants.RuntimeAppInfoPairProportion phone = new Constants.RuntimeAppInfoPairProportion();
		phone.data = ScreenInfo.Proportion.iPhone;
		LogoScene.Serialize(Constants.current, "proportionValues", new Constants.RuntimeAppInfoPairProportion[] { phone });
		free = Make<FreeCamera>("FreeCamera", Vector3.zero);
		check = Make<GenerationCheck>("Check", Vector3.zero);
		pick = Make<GenerationCheckForWater>("Pick", Vector3.zero);
		pick.gameObject.AddComponent<MeshRenderer>();
		pick.good = good;
		ShowVidioOnLoad movie = Make<ShowVidioOnLoad>("Movie", Vector3.zero);
		movie.time = 1;
		ShowVidioOnLoad resumed = Make<ShowVidioOnLoad>("Movie", Vector3.zero);
		// Console output is captured so the movie file that is played can be found in the log.
		TextWriter console = Console.Out;
		StringWriter log = new StringWriter();
		Console.SetOut(log);
		On(free, check, pick, movie);
		// Read while the movie plays and expected to be true; after 1.2 s the movie object is gone
		// and the mute is lifted.
		bool muted = Game.current.mute;
		Run(1.2f);
		bool over = movie == null;
		// On a resumed launch, the second movie object removes itself within a frame.
		Level.current.param = Level.Param.Resume;
		On(resumed);
		StandIn.Step(0.1f);
		Console.SetOut(console);

		Assert.True(free == null);
		Assert.False(check == null);
		Assert.Same(good, pick.renderer.sharedMaterial);
		Assert.True(muted);
		Assert.True(over);
		Assert.False(Game.current.mute);
		Assert.True(resumed == null);
		// Exactly one log line names the movie file, so the resumed object played nothing.
		Assert.Single(log.ToString().Split('\n'), delegate(string l) { return l.Contains("Scene_Final.mp4"); });
	}

	[Fact]
	public void Chain_FinishDeactivatesTheListed_RunsThePostAction_ThenStartsTheNext()
	{
		BuildMap(2);
		Prey fish = Fish<Prey>(Vector3.zero, 5);
		WaitBehavior wait = Node<WaitBehavior>(fish, Act<NothingToDoBehaviorAction>(fish));
		wait.delay = 0.5f;
		WaitForHit hit = Node<WaitForHit>(fish, null);
		WaitBehavior next = End(fish);
		wait.deactiveBihaviors = new FishBehavior[] { hit };
		wait.nextBehaviors = new FishBehavior[] { next };
		WaitBehavior afterHit = End(fish);
		hit.nextBehaviors = new FishBehavior[] { afterHit };
		First(fish, wait, hit);
		On(fish);
		// After the first frame the chain runs, and the current move strategy is saved to compare
		// later.
		Run(0.1f);
		FishMovementStrategy walk = fish.moveStrategy;

		Run(0.5f);
		// wait has finished at 0.5 s and deactivated hit, then run its post action and started
		// next; the later Hit finds hit inactive, so afterHit never starts and the move strategy
		// has changed.
		fish.Hit(null, 10);

		Assert.False(wait.isActive);
		Assert.False(hit.isActive);
		Assert.True(next.isActive);
		Assert.False(afterHit.isActive);
		Assert.NotSame(walk, fish.moveStrategy);
	}

	[Fact]
	public void WaitForHit_FinishesOnAHitItSurvives_AFatalOneKills()
	{
		BuildMap(2);
		Prey fish = Fish<Prey>(Vector3.zero, 5);
		WaitForHit hit = Node<WaitForHit>(fish, null);
		WaitForHit again = Node<WaitForHit>(fish, null);
		hit.nextBehaviors = new FishBehavior[] { again };
		again.nextBehaviors = new FishBehavior[] { End(fish) };
		First(fish, hit);
		On(fish);
		Run(0.1f);

		// A 60 of 100 hit is survived and passes on to again; the second hit of 60 kills, again
		// stays active, the fish leaves Population at once and is destroyed a frame later.
		Assert.False(fish.Hit(null, 60));
		Assert.True(again.isActive);
		Assert.True(fish.Hit(null, 60));

		Assert.True(again.isActive);
		Assert.Empty(Population.current.fishes);
		Run(0.1f);
		Assert.True(fish == null);
	}

	[Theory]
	[InlineData("near")]
	[InlineData("out of sight")]
	[InlineData("safe place")]
	[InlineData("killed")]
	public void Pursuit_EndsNearWithABite_OrLost(string end)
	{
		BuildMap(2);
		// The prey sits 6 ahead of a predator with speed 10; each case sets up one ending before
		// the 1.5 s run.
		Prey prey = Fish<Prey>(new Vector3(0, 0, 6), 0);
		Predator predator = Fish<Predator>(Vector3.zero, 10);
		LookingForPreys look = Node<LookingForPreys>(predator, Act<AttackBehaviorAction>(predator));
		PursueBehavior pursue = Node<PursueBehavior>(predator, Act<BiteBehaviorAction>(predator));
		look.nextBehaviors = new FishBehavior[] { pursue };
		WaitBehavior near = End(predator), lost = End(predator);
		pursue.nearBehaviors = new FishBehavior[] { near };
		pursue.loseBehaviors = new FishBehavior[] { lost };
		lost.preAction = Act<LoseBehaviorAction>(predator);
		First(predator, look);
		On(prey, predator);
		Run(0.1f);
		Assert.True(pursue.isActive);

		if (end == "out of sight") prey.transform.position = new Vector3(0, 0, 100);
		// The cave, of radius 50 around the origin, is always made but only turned on in the safe
		// place case.
		SafePlace cave = Make<SafePlace>("Cave", Vector3.zero);
		cave.radius = 50;
		if (end == "safe place") On(cave);
		if (end == "killed") prey.Hit(null, 100);
		Run(1.5f);

		Assert.Equal(end == "near", near.isActive);
		Assert.Equal(end == "near", predator.target != null);
		Assert.Equal(end != "near", lost.isActive);
		// Expected health is one bite's loss when near, 0 when killed or destroyed, and untouched
		// otherwise.
		Assert.Equal(end == "near" ? 100f - predator.damage : end == "killed" ? 0 : 100f, prey == null ? 0 : prey.healthValue);
	}

	[Fact]
	public void RunAway_LastsWhileTheChaserThatTargetsTheFishIsInSight_AndTheBoost()
	{
		BuildMap(2);
		Prey prey = Fish<Prey>(Vector3.zero, 0);
		prey.boostTime = 0.5f;
		RunAwayBehavior flee = Node<RunAwayBehavior>(prey, null);
		flee.preAction = Act<ScarryBehaviorAction>(prey);
		WaitBehavior after = End(prey);
		flee.nextBehaviors = new FishBehavior[] { after };
		First(prey, flee);
		Predator predator = Fish<Predator>(new Vector3(0, 0, 10), 0);
		On(prey, predator);
		predator.Attack(prey);

		// With a boost time of 0.5 s the prey is boosted at 0.3 s and still fleeing at 1 s, while
		// the predator that targets it stays 10 away. Moving it 100 away ends the flight within
		// one frame.
		Run(0.3f);
		Assert.True(prey.isBoost);
		Run(0.7f);
		Assert.True(flee.isActive);
		predator.transform.position = new Vector3(0, 0, 100);
		Run(0.1f);

		Assert.False(flee.isActive);
		Assert.True(after.isActive);
	}

	[Fact]
	public void RunAway_ASecondFlightWithNoPredatorOnTheFishFleesTheDiver()
	{
		BuildMap(2);
		Prey prey = Fish<Prey>(Vector3.zero, 0);
		RunAwayBehavior flee = Node<RunAwayBehavior>(prey, null);
		WaitBehavior pause = Node<WaitBehavior>(prey, null);
		pause.delay = 0.2f;
		flee.nextBehaviors = new FishBehavior[] { pause };
		pause.nextBehaviors = new FishBehavior[] { flee };
		First(prey, flee);
		Predator predator = Fish<Predator>(new Vector3(0, 0, 10), 0);
		Player diver = Diver(new Vector3(0, 0, 500));
		On(prey, predator, diver);
		predator.Attack(prey);
		// The first flight ends once the predator drops its target and leaves; the pause is then
		// made long.
		Run(0.2f);
		predator.LoseTarget();
		predator.transform.position = new Vector3(0, 0, 100);
		Run(0.1f);
		Assert.True(pause.isActive);
		pause.delay = 1000;
		predator.transform.position = new Vector3(0, 0, 10);

		// The predator comes back without a target and the diver is 500 away, so no second flight
		// starts and the pause holds.
		Run(0.3f);

		Assert.False(flee.isActive);
		Assert.True(pause.isActive);
	}

	[Fact]
	public void Walk_AFishInAMapOfOneZoneRoamsWithinIt()
	{
		BuildMap(1);
		Prey fish = Fish<Prey>(new Vector3(0, 0, 5), 5);
		First(fish);

		// Run on a task with a 5 s limit, so a walk that never finds a point inside the single
		// zone fails instead of hanging; the rally point must stay within the zone's radius of 30.
		Assert.True(Task.Run(delegate { On(fish); Run(0.1f); }).Wait(5000));
		Assert.True(fish.rallyPointObj.position.magnitude < 30);
	}

	[Fact]
	public void Lightning_HurtsByDistanceWithinItsRadius_SparingItsSource()
	{
		Predator eel = Fish<Predator>(Vector3.zero, 0);
		Prey near = Fish<Prey>(new Vector3(0, 0, 1), 0), far = Fish<Prey>(new Vector3(0, 2, 0), 0), outside = Fish<Prey>(new Vector3(3, 0, 0), 0);
		Player player = Diver(new Vector3(0, 0, -2));
		LightningBehaviorAction flash = Act<LightningBehaviorAction>(eel);
		flash.radius = 3;
		flash.lightning = new GameObject("Effect");
		On(eel, near, far, outside, player);
		eel.moveStrategy = new PursueStrategy(eel.rallyPointObj, eel.jaw, player.transform);

		// Expected damage is PI to the power -(d squared)/3 at distance d inside radius 3: the
		// fish at 1 loses PI^(-1/3), the fish at 2 loses PI^(-4/3), and the fish at exactly 3 and
		// the eel lose nothing. The eel then switches to running away.
		flash.Action(eel, player);

		Assert.Equal(100f, eel.healthValue);
		Assert.Equal(100f - Mathf.Pow(Mathf.PI, -1f / 3), near.healthValue, 4);
		Assert.Equal(100f - Mathf.Pow(Mathf.PI, -4f / 3), far.healthValue, 4);
		Assert.Equal(100f, outside.healthValue);
		// The diver in reach is hurt too, less its armour of none.
		Assert.Equal(100f - Mathf.Pow(Mathf.PI, -4f / 3), player.healthValue, 4);
		Assert.IsType<RunAwayStrategy>(eel.moveStrategy);
	}

	[Fact]
	public void Path_RunsThroughTheGatesBetweenZones_AndAFishWalksIt()
	{
		Gate[] gates = BuildMap(3);
		Prey fish = Fish<Prey>(new Vector3(0, 0, 5), 5);
		First(fish);
		On(fish);

		// The path from zone 0 to (200, 0, 0) passes within 1, the gate radius, of both gates and
		// ends at the goal; a goal in the same zone gives a path of one point.
		Vector3[] path = Map.GetPath(new Vector3(0, 0, 5), new Vector3(200, 0, 0));
		Assert.Equal(3, path.Length);
		Assert.True((path[0] - gates[0].position).magnitude <= 1);
		Assert.True((path[1] - gates[1].position).magnitude <= 1);
		Assert.Equal(new Vector3(200, 0, 0), path[2]);
		Assert.Single(Map.GetPath(Vector3.zero, new Vector3(10, 0, 0)));

		Run(0.1f);
		// A fish with no behaviour heads first for gate 0 and is past x 40 after 12 s.
		Assert.True((fish.rallyPointObj.position - gates[0].position).magnitude <= 1);
		Run(12);
		Assert.True(fish.position.x > 40);
	}

	[Fact]
	public void Hit_OnTheDiverIsLessItsArmour_OnAFishWhole()
	{
		Player player = Diver(Vector3.zero);
		Predator shark = Fish<Predator>(new Vector3(0, 0, 2), 0);
		On(player, shark);
		shark.Attack(player);

		shark.Bite();
		// A bite costs the diver shark.damage less armour; with 5 armour, a hit of 4 changes
		// nothing. A fish takes a hit whole, so health less one leaves 1.
		Assert.Equal(100f - shark.damage, player.healthValue);
		player.ArmoreValue = 5;
		shark.Bite();
		Assert.Equal(100f - 2 * shark.damage + 5, player.healthValue);
		Assert.False(player.Hit(shark, 4));
		Assert.Equal(100f - 2 * shark.damage + 5, player.healthValue);
		Assert.True(player.Hit(shark, 100));

		Assert.False(shark.Hit(player, shark.healthValue - 1));
		Assert.Equal(1f, shark.healthValue);
	}

	[Fact]
	public void Air_RunsOutEachSecond_AndBiggerTanksKeepTheShare()
	{
		Player player = Diver(Vector3.zero);
		player.MAX_AIR = 2;
		player.disable = true;
		AirTanks tanks = Make<AirTanks>("AirTanks", Vector3.zero);
		tanks.player = player;
		On(player, tanks);

		// With MAX_AIR at 2, one unit has gone after 1.1 s. ConfirmProperties raises air to 31,
		// DeleteProperties brings it back to 1, and one more second empties it.
		Run(1.1f);
		Assert.Equal(1f, player.airValue);
		tanks.ConfirmProperties();
		Assert.Equal(31f, player.airValue);
		tanks.DeleteProperties();
		Assert.Equal(1f, player.airValue, 4);
		Run(1);
		Assert.Equal(0f, player.airValue);
	}
}
