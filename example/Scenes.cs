// The two scenes that Unity would load, built in code: every script of src/ on the object its code
// implies, with the tags, child names, layers, prefabs and inspector values that the code looks up.
// Missing art is a blank placeholder: no model, blank textures, silent clips.
using System;
using System.Linq;
using UnityEngine;

/// <summary>
/// Each scene is a builder method registered with the engine. Obj, Add, Text, Sound and Prefab make
/// objects, attach components and fill inspector fields right after each component is added.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// The order matters: Host.Start turns a scene name into its index in this array.
	/// </summary>
	public static readonly string[] names = { "Main Menu", "Game" };
	const int groundLayer = 8, carLayer = 9;
	/// <summary>
	/// 1 &lt;&lt; 8 gives 256, a mask with only layer 8 set. It is passed to the mask fields of
	/// CarScript, FuleScript and ZombieMovement.
	/// </summary>
	static readonly LayerMask ground = 1 << groundLayer;

	public static void Register()
	{
		Engine.AddScene(names[0], MainMenu);
		Engine.AddScene(names[1], Game);
	}

	static GameObject Obj(string name, Transform parent = null, float x = 0, float y = 0, float z = 0)
	{
		var g = new GameObject(name);
		// With worldPositionStays false, the coordinates set next are relative to the parent; with
		// no parent they are world coordinates.
		if (parent != null) g.transform.SetParent(parent, false);
		g.transform.localPosition = new Vector3(x, y, z);
		return g;
	}

	static T Add<T>(GameObject g, Action<T> set = null) where T : Component
	{
		var c = g.AddComponent<T>();
		// The setter runs before Add returns, so fields are filled on the new component before the
		// builder goes on to the next object.
		set?.Invoke(c);
		return c;
	}

	static TextMesh Text(string name, Transform parent, string text = "", float y = 0) =>
		Add<TextMesh>(Obj(name, parent, 0, y), t => t.text = text);

	static AudioSource Sound(string name, Transform parent) =>
		Add<AudioSource>(Obj(name, parent), s => s.clip = new AudioClip { name = name });

	/// <summary>
	/// Gives count separate 4×4 textures.
	/// </summary>
	static Texture2D[] Blank(int count) => Enumerable.Range(0, count).Select(i => new Texture2D(4, 4)).ToArray();

	/// <summary>
	/// Builds a named object and hands it to Engine.Prefab; the returned object is the template
	/// that scripts later instantiate.
	/// </summary>
	static GameObject Prefab(string name) => Engine.Prefab(Obj(name));

	// What both scenes hold: the input manager, the fader that loads the progress, music and its settings.
	static Transform Common(Camera[] cameras)
	{
		// Both scenes call Common first, so the UI manager, the fader and the Music-tagged source
		// exist before the scene's own scripts. The returned Settings transform is where each
		// scene attaches AudioSettings.
		Add<UIManager>(Obj("UI Manager"));
		var fader = Obj("Fader");
		Add<Renderer>(fader);
		Add<UIPanel>(fader);
		Add<FaderScript>(fader, f => f.cameras = cameras);
		var music = Sound("Music", null).gameObject;
		music.tag = "Music";
		return Obj("Settings").transform;
	}

	static void MainMenu()
	{
		var cameraObject = Obj("Main Camera", null, 0, 0, -10);
		cameraObject.tag = "MainCamera";
		var camera = Add<Camera>(cameraObject);
		Add<MainMenuCameraMovement>(cameraObject);
		Add<RageCamera>(cameraObject);
		// The menu's fader gets the single menu camera; Game passes an empty array.
		var settings = Common(new[] { camera });
		Sound("Button Tap", settings);
		Add<AudioSettings>(settings.gameObject, s =>
		{
			s.soundButton = Add<UIStateToggleBtn>(Obj("Sound Button", settings));
			s.musicButton = Add<UIStateToggleBtn>(Obj("Music Button", settings));
			s.soundText = Text("Sound Text", settings);
			s.musicText = Text("Music Text", settings);
		});

		// Plugins are built only when no active Plugins object exists, so loading the menu again
		// does not make a second set.
		if (!GameObject.Find("Plugins")) Plugins();

		var main = Obj("Main Screen");
		Add<MainScreen>(main, m => m.coinText = Text("Coins", main.transform));
		var bubble = Obj("More Games", main.transform, 5, -2);
		Add<Renderer>(bubble);
		Add<BoxCollider>(bubble);
		Add<MoreGamesBubble>(bubble, b =>
		{
			// Three images are set, matching the three Android and three iOS entries below.
			b.images = Blank(3);
			b.appURLAndroid = new[] { "market://details?id=game.one", "market://details?id=game.two", "market://details?id=game.three" };
			b.appURLiOS = new[] { "itms-apps://itunes.apple.com/app/id1", "itms-apps://itunes.apple.com/app/id2", "itms-apps://itunes.apple.com/app/id3" };
			b.sceneCamera = camera;
			b.touchSound = Sound("Bubble Touch", bubble.transform);
		});
		Add<MovementScript>(Obj("Cloud 1", main.transform, -2, 1));
		Add<MovementScript>(Obj("Cloud 2", main.transform, 2, 2));

		// The screens sit 20 apart along x: main at 0, store at 20, cars at 40 and friends at 60.
		var store = Obj("Store Screen", null, 20);
		Add<StoreScript>(store, s =>
		{
			s.coin1 = Text("Pack 1", store.transform); s.coin2 = Text("Pack 2", store.transform);
			s.coin3 = Text("Pack 3", store.transform); s.coin4 = Text("Pack 4", store.transform);
			s.totalCoin = Text("Total Coins", store.transform);
		});
		var test = Obj("IAP Test", store.transform);
		// The toggle button sits on the same object as the test script that refers to it.
		Add<IAPTestScript>(test, t => t.tempBtn = Add<UIStateToggleBtn>(test));

		var carItem = Prefab("Car Item");
		Add<UIListItem>(carItem);
		Add<CarItem>(carItem, c => { c.carNameText = Text("Name", carItem.transform); c.lockImage = Text("Lock", carItem.transform, "LOCKED").gameObject; });
		var cars = Obj("Car Screen", null, 40);
		Add<CarSelectionScreenScript>(cars);
		// The car item prefab is the template for list entries, and the scroll list is a child of
		// the car screen.
		Add<ThemeSelectionScript>(cars, t => { t.themeItemPrefab = carItem; t.scrollList = Add<UIScrollList>(Obj("Car List", cars.transform)); });

		var friendItem = Prefab("Friend Item");
		Add<UIListItem>(friendItem);
		Add<FBfriendItem>(friendItem, f =>
		{
			f.nameText = Text("Name", friendItem.transform);
			f.scoreText = Text("Score", friendItem.transform);
			f.picture = Add<Renderer>(Obj("Picture", friendItem.transform));
		});
		var friends = Obj("Friends Screen", null, 60);
		var connect = Obj("Connect", friends.transform);
		Text("Connect Text", connect.transform, "CONNECT TO FACEBOOK");
		Add<FriendsScreenScript>(friends, f => { f.connectContainer = connect; f.disconnectButton = Text("Disconnect", friends.transform, "DISCONNECT").gameObject; });
		Add<FacebookFriendsPanelScript>(friends, f =>
		{
			f.itemPrefab = friendItem;
			f.scrollListPlaying = Add<UIScrollList>(Obj("Playing List", friends.transform));
			f.scrollListNotPlaying = Add<UIScrollList>(Obj("Not Playing List", friends.transform));
		});
	}

	// The plug-in objects, kept across scene loads: each script on a child of its own name.
	static void Plugins()
	{
		var plugins = Obj("Plugins");
		Add<PluginPrefabScript>(plugins);
		foreach (var type in new[] { typeof(AdSettings), typeof(MyADMobScript), typeof(MyFlurryLogs), typeof(InAppController),
			typeof(InAppControllerAndroid), typeof(NativeSocialScript), typeof(GooglePlayScript), typeof(MyFBListner), typeof(FaceBookActivities),
			typeof(FaceBookLoginScript), typeof(FaceBookPostScore), typeof(FaceBookAppRequest), typeof(FaceBookFeed), typeof(FaceBookFriends), typeof(FaceBookLeaderBoard) })
			Obj(type.Name, plugins.transform).AddComponent(type);
	}

	static void Game()
	{
		// The Game scene's AudioSettings gets no buttons or texts.
		var settings = Common(new Camera[0]);
		Add<AudioSettings>(settings.gameObject);

		var sounds = Obj("Sounds");
		Add<SoundFxManager>(sounds, s =>
		{
			// Every public AudioSource field of SoundFxManager gets its own child source named
			// after the field. The kill-sound array is not an AudioSource, so it is filled
			// separately below.
			foreach (var f in typeof(SoundFxManager).GetFields().Where(f => f.FieldType == typeof(AudioSource)))
				f.SetValue(s, Sound(f.Name, sounds.transform));
			s.zombieKillSounds = new[] { Sound("zombieKill1", sounds.transform), Sound("zombieKill2", sounds.transform) };
		});

		var bullet = Prefab("Bullet");
		bullet.tag = "Bullet";
		Add<BoxCollider>(bullet, b => b.isTrigger = true);
		// The bullet template carries a velocity of 300 along x.
		Add<Rigidbody>(bullet, r => r.velocity = new Vector3(300, 0));

		var car = Prefab("Car");
		car.layer = carLayer;
		Add<Rigidbody>(car);
		// The car's trigger box is 24 wide, 12 high and 10 deep.
		Add<BoxCollider>(car, b => { b.isTrigger = true; b.size = new Vector3(24, 12, 10); });
		Add<CarScript>(car, c =>
		{
			// Wheels sit 8 in front of and behind the centre and 5 below it.
			c.colliderFront = Add<WheelCollider>(Obj("Collider Front", car.transform, 8, -5));
			c.colliderBack = Add<WheelCollider>(Obj("Collider Back", car.transform, -8, -5));
			c.pistolTransform = Obj("Pistol", car.transform, 10, 4).transform;
			c.centerOFMass = Obj("Center Of Mass", car.transform, 0, -3).transform;
			c.boostImage = Text("Boost", car.transform, "BOOST", 20).gameObject;
			c.pointText = Text("Point Text", car.transform, "", 15);
			c.bulletPrebeb = bullet;
			c.mask = ground;
		});
		// The top collider keeps the default non-trigger setting and sits 6 above the car's
		// centre.
		Add<BoxCollider>(Obj("Top Collider", car.transform, 0, 6));
		// Only direct children get the car layer. The camera added after this loop keeps the
		// default layer.
		foreach (Transform part in car.transform) part.gameObject.layer = carLayer;
		Add<CarMovements>(car);
		Add<CenterOfMassShift>(car);
		Add<CarTriggerDetector>(car);
		// The camera is a child of the car, so it moves with it, 40 ahead, 20 up and 100 back.
		var cameraObject = Obj("Main Camera", car.transform, 40, 20, -100);
		cameraObject.tag = "MainCamera";
		Add<Camera>(cameraObject);
		Add<RageCamera>(cameraObject);

		var fuel = Prefab("Fuel");
		// The fuel tag is "Fule", as it stands.
		fuel.tag = "Fule";
		Add<BoxCollider>(fuel, b => { b.isTrigger = true; b.size = new Vector3(6, 8, 6); });
		Add<FuleScript>(fuel, f => f.mask = ground);

		var manager = Obj("Game Manager");
		Add<global::Game>(manager);
		// Every one of the totalNoOfCars slots holds the same car template.
		Add<GameManger>(manager, g => g.carPrefabs = Enumerable.Repeat(car, global::Game.totalNoOfCars).ToArray());
		Add<GamePrefabs>(manager, p =>
		{
			p.zombiePrefabs = new[] { Zombie("Zombie A"), Zombie("Zombie B") };
			// The parts follow the zombie order, because ZombieManager picks parts by the index of
			// the zombie template whose name the zombie's name starts with.
			p.destroyeZombiePrefeb = new[] { Prefab("Zombie A Parts"), Prefab("Zombie B Parts") };
			p.gameOverPrefeb = Prefab("Game Over Effect");
			p.carBlastPrefeb = Prefab("Blast");
			p.fulePrefeb = fuel;
			p.fuleCollectPfx = Prefab("Fuel Collect");
			p.zombieBloodPfx = Prefab("Blood");
			p.coinPfx = Prefab("Coins");
			p.pointTextPrefab = Prefab("Points");
			// GUIManager.ShowPointText reads this TextMesh on each copy.
			Add<TextMesh>(p.pointTextPrefab);
		});
		// Three pieces, 400, 500 and 600 long.
		Add<PlatFormManager>(manager, m => m.platformPrefabs = new[] { Piece(1, 400), Piece(2, 500), Piece(3, 600) });
		// Three platform textures and three outline textures.
		Add<PlatformTexture>(manager, t => { t.platforms = Blank(3); t.outlines = Blank(3); });
		Add<FuelManager>(manager);
		Add<ZombieManager>(manager);
		Add<CoinParticalManager>(manager);

		var gui = Obj("GUI").transform;
		Add<GUIManager>(gui.gameObject, g =>
		{
			g.scoreText = Text("Score", gui);
			g.coinText = Text("Coins", gui);
			g.zombieText = Text("Zombies", gui);
			g.multiplierText = Text("Multiplier", gui);
			g.reloadingText = Text("Reloading", gui, "RELOADING").gameObject;
			g.achievementText = Text("Achievement", gui);
			var over = Obj("Game Over", gui).transform;
			g.gameOverScreen = over.gameObject;
			g.finalScoreText = Text("Final Score", over);
			g.bestScoreText = Text("Best Score", over);
			g.newBestImage = Text("New Best", over, "NEW BEST").gameObject;
			g.coinsEarnedText = Text("Coins Earned", over);
			g.missionTexts = new[] { Text("Mission Text 1", over), Text("Mission Text 2", over) };
			g.missionDoneImages = new[] { Text("Mission Done 1", over, "DONE").gameObject, Text("Mission Done 2", over, "DONE").gameObject };
		});
		Add<GUIEffects>(gui.gameObject, e => e.crashedImage = Text("Crashed", gui, "CRASHED").gameObject);
		var meter = Obj("Fuel Meter", gui);
		// The slider starts full at 1 and is handed to FuleMeterScript.
		Add<FuleMeterScript>(meter, m => m.mySlider = Add<UISlider>(meter, s => s.Value = 1));
		// The two buttons are told apart by tag.
		Add<UIButton>(Obj("Speed Button", gui)).tag = "SpeedButton";
		Add<UIButton>(Obj("Break Button", gui)).tag = "BreakButton";

		var missions = Obj("Missions").transform;
		Add<MissionsScript>(missions.gameObject);
		// Missions 2 and 6 keep the default inOneRun true, so they store no progress between runs;
		// mission 6 lowers the target from 1000 to 500.
		Mission<CoinMission>(missions, 1, m => { m.noOfCoinsToBeCollected = 10; m.inOneRun = false; });
		Mission<ShootBullet>(missions, 2, m => m.noOfShootsToBeDone = 3);
		Mission<ZombieMission>(missions, 3, m => { m.noOfZombiesToBeCollected = 2; m.with = ZombieKilledWith.Car; });
		Mission<FuelMission>(missions, 4, m => m.noOfFuelsToBeCollected = 1);
		Mission<FlipMission>(missions, 5, m => { m.noOfFlipsToBeDone = 1; m.flipType = FlipType.One; });
		Mission<ScoreMission>(missions, 6, m => m.targetScore = 500);
		Mission<HighScoreMission>(missions, 7);
		Mission<UnlockCarMission>(missions, 8);
	}

	static void Mission<T>(Transform missions, int number, Action<T> set = null) where T : MissionItem =>
		Add(Obj("Mission " + number, missions), set);

	static GameObject Zombie(string name)
	{
		var zombie = Prefab(name);
		zombie.tag = "Enemy";
		// Each zombie has a 6×14×6 trigger box, a CharacterController and the ground mask for its
		// movement.
		Add<BoxCollider>(zombie, b => { b.isTrigger = true; b.size = new Vector3(6, 14, 6); });
		Add<CharacterController>(zombie);
		Add<ZombieMovement>(zombie, z => z.mask = ground);
		Add<PlayerGroundAlignment>(zombie);
		return zombie;
	}

	// A flat stretch of ground whose top is at the piece's own height, with its markers.
	static GameObject Piece(int number, float length)
	{
		var piece = Prefab("Platform " + number);
		Add<Renderer>(piece, r => r.materials = new[] { new Material(), new Material() });
		Add<ChangePlatformTexture>(piece);
		// The box is centred at length/2 and 10 down and is 20 high, so with length 400 it spans x
		// 0 to 400 and has its top at the piece's y 0.
		var groundBox = Obj("Ground", piece.transform, length / 2, -10);
		groundBox.layer = groundLayer;
		groundBox.tag = "Platform";
		Add<BoxCollider>(groundBox, b => b.size = new Vector3(length, 20, 60));
		Add<Platform>(piece, p =>
		{
			// The end point is at x = length; the next-platform and destroy points sit at the
			// piece's origin.
			p.endPoint = Obj("End Point", piece.transform, length).transform;
			p.nextPlatformGemPoint = Add<GeneratePlatForm>(Obj("Next Platform Point", piece.transform)).transform;
			p.destroyPoint = Add<DestroyePlatform>(Obj("Destroy Point", piece.transform)).transform;
		});
		return piece;
	}
}
