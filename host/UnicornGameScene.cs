/*
 * Builds the game scene in code. Build fills GameManager with the game's managers first. It then
 * makes the horse and the camera that follows it, the pools of hazards, coins, power-ups and coin
 * patterns, and the track pieces. After those come the UI screens, wired to ClickManager in both
 * directions, the ads object and the graphics settings. Anything spawned, pooled or opened later
 * is created inactive. The UNICORN_TRACK variable decides which of two track builders runs:
 * CreateScript with the nine pieces from BuildPieces, or PlatfomPoolingScript on an active
 * TrackPool with its own copies; both sets are built either way.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using static SceneKit;

/// <summary>
/// The game scene: the track builder and pools on GameManager, the horse, the camera, the screens of
/// ClickManager, the ads object and the settings.
/// </summary>
public static class UnicornGameScene
{
	/// <summary>
	/// Every plain piece is this long: its EndPoint sits at z 90 and its Track box, centered at z
	/// 45 with depth 90, spans z 0 to 90.
	/// </summary>
	public const float PieceLength = 90f;

	public static void Build()
	{
		GameObject gameManager = Obj("GameManager");
		MainScript mainScript = gameManager.AddComponent<MainScript>();
		ScoreManager scoreManager = gameManager.AddComponent<ScoreManager>();
		VirtualStore virtualStore = gameManager.AddComponent<VirtualStore>();
		gameManager.AddComponent<SwipeScript>();
		PoolingScript pooling = gameManager.AddComponent<PoolingScript>();
		CreateScript create = gameManager.AddComponent<CreateScript>();
		// With UNICORN_TRACK=pooled PlatfomPoolingScript lays the track; CreateScript, disabled, still
		// places the tutorial colliders.
		bool pooledTrack = System.Environment.GetEnvironmentVariable("UNICORN_TRACK") == "pooled";
		create.enabled = !pooledTrack;

		// The horse comes first because the camera takes its transform, and the camera comes
		// before the screens because ClickManager's audio source is a child of the camera.
		MovementScript movement = BuildPlayer();
		CameraFollow cameraFollow = BuildCamera(movement.transform);
		BuildPools(pooling);
		create.environment = BuildPieces(gameManager);
		// The tutorial collider starts at y -1000, far below the track top at y 0, with a 14 by 8
		// by 2 trigger box as wide as the track.
		create.tutCol = Obj("TutCollider", null, new Vector3(0, -1000, 0), true, "TutCollider");
		Box(create.tutCol, Vector3.zero, new Vector3(14, 8, 2), true);
		// Runs after BuildPools because the track pool copies the Gong from the GameManager's
		// PoolingScript.
		BuildTrackPool(gameManager, pooledTrack);

		GameObject uiRoot = Obj("UI Root");
		ClickManager click = Obj("ClickManager", uiRoot.transform).AddComponent<ClickManager>();
		// FindChild relies on BuildCamera having made an AudioManager child that holds an
		// AudioSource.
		click.audioSource = cameraFollow.transform.FindChild("AudioManager").GetComponent<AudioSource>();
		// ClickManager and the horse hold each other, and MainScript holds ClickManager as well.
		click.movementScript = movement;
		movement.clickManager = click;
		mainScript.clickManager = click;
		BuildScreens(click, mainScript, scoreManager, virtualStore, uiRoot.transform);
		BuildAds(uiRoot.transform);
		BuildSettings(cameraFollow);
	}

	static MovementScript BuildPlayer()
	{
		// Placed at y 1 so the controller's capsule, 2 high around the object's center, reaches
		// from y 0 to y 2 and rests on the track boxes, whose tops are at y 0.
		GameObject player = Obj("MainPlayer", null, new Vector3(0, 1, 0), true, "Player");
		CharacterController controller = player.AddComponent<CharacterController>();
		controller.height = 2f;
		controller.radius = 0.5f;
		MovementScript movement = player.AddComponent<MovementScript>();
		movement.speed = 40;
		movement.gravity = 65;
		movement.jumpSpeed = 30;

		Animation animation = Obj("Horse animation 1", player.transform).AddComponent<Animation>();
		// Seven clips with set lengths; each is added to the Animation under its own name, so it
		// can be played by names such as "Jump".
		movement.animationClip = new AnimationClip[] { Clip("Run", 0.8f), Clip("Jump", 0.9f), Clip("Death", 1f), Clip("Dash", 0.6f), Clip("Fly", 1f), Clip("LeftTurn", 0.5f), Clip("RightTurn", 0.5f) };
		foreach (AnimationClip clip in movement.animationClip)
			animation.AddClip(clip, clip.name);

		Obj("Dash_FBX", player.transform, false);
		movement.shadow = Obj("Shadow", player.transform);
		movement.runningPuff = Obj("RunningPuff", player.transform);
		movement.coinPfxArr = new GameObject[] { Obj("CoinPFX1", player.transform, false), Obj("CoinPFX2", player.transform, false), Obj("CoinPFX3", player.transform, false) };
		movement.ObstaclePFX = Obj("ObstaclePFX", player.transform, false);
		movement.powerUpPFX = Obj("PowerUpPFX", player.transform, false);
		movement.magnetPFX = Obj("MagnetPFX", player.transform, false);
		movement.shiledPFX = Obj("ShieldPFX", player.transform, false);
		// A 24 by 6 by 24 trigger centered on the horse, tagged PowerRange.
		Box(Obj("PowerRange", player.transform, true, "PowerRange"), Vector3.zero, new Vector3(24, 6, 24), true);
		return movement;
	}

	static CameraFollow BuildCamera(Transform player)
	{
		GameObject cameraGo = Obj("CameraGo", null, new Vector3(0, 16, -5), true, "MainCamera");
		cameraGo.AddComponent<Camera>();
		CameraFollow follow = cameraGo.AddComponent<CameraFollow>();
		follow._playerTransform = player;

		GameObject audio = Obj("AudioManager", cameraGo.transform);
		audio.AddComponent<AudioSource>();
		audio.AddComponent<AudioManager>().audioClipArr = new AudioClip[] { new AudioClip { name = "coin" }, new AudioClip { name = "powerup" }, new AudioClip { name = "dash" } };
		return follow;
	}

	static GameObject Hazard(string name, string tag)
	{
		// Each hazard is an inactive root with two triggers. The hit box, tagged by the caller, is
		// centered at y 1.5 and 3 high, so it spans y 0 to 3. The JumpCol box above it spans y 3
		// to 11.
		GameObject hazard = Obj(name, null, false);
		Box(Obj("Collider", hazard.transform, true, tag), new Vector3(0, 1.5f, 0), new Vector3(3, 3, 2), true);
		Box(Obj("JumpCol", hazard.transform, true, "JumpCol"), new Vector3(0, 7, 0), new Vector3(3, 8, 2), true);
		return hazard;
	}

	static GameObject Coin(Transform parent, Vector3 localPosition)
	{
		// A coin is active only when it has a parent: pool coins start hidden, while pattern coins
		// are active but stay hidden with their inactive pattern root.
		GameObject coin = Obj("Coin", parent, localPosition, parent != null, "Coins");
		Box(coin, new Vector3(0, 1, 0), new Vector3(2, 2, 2), true);
		CoinsBehaviour behaviour = coin.AddComponent<CoinsBehaviour>();
		behaviour.isCoin = true;
		behaviour.rotatationAxis = new Vector3(0, 1, 0);
		return coin;
	}

	static void BuildPools(PoolingScript pooling)
	{
		List<GameObject> obstacles = new List<GameObject>();
		// Sixteen hazards: ten Obstacle and three Crystal share the obstacle tag, and Thorn, Blade
		// and Fire each carry a tag of their own name.
		for (int i = 0; i < 10; i++)
			obstacles.Add(Hazard("Obstacle", "obstacle"));
		for (int i = 0; i < 3; i++)
			obstacles.Add(Hazard("Crystal", "obstacle"));
		obstacles.Add(Hazard("Thorn", "Thorn"));
		obstacles.Add(Hazard("Blade", "Blade"));
		obstacles.Add(Hazard("Fire", "Fire"));
		pooling.obstaclePool = obstacles.ToArray();

		pooling.CoinsPool = new GameObject[48];
		for (int i = 0; i < pooling.CoinsPool.Length; i++)
			pooling.CoinsPool[i] = Coin(null, Vector3.zero);

		List<GameObject> powerUps = new List<GameObject>();
		// Two of each of four kinds, eight in all; each collider's tag is the kind's name, for
		// example Magnet.
		foreach (string kind in new[] { "Shield", "Boost", "Magnet", "Multiplier" })
			for (int i = 0; i < 2; i++)
			{
				GameObject powerUp = Obj(kind, null, false);
				Box(Obj("Collider", powerUp.transform, true, kind), new Vector3(0, 1.5f, 0), new Vector3(3, 3, 3), true);
				powerUps.Add(powerUp);
			}
		pooling.powerUpsPool = powerUps.ToArray();

		pooling.pattern = new GameObject[2];
		// Two coin patterns of ten coins spaced 4 apart, from z 0 to 36. Pattern 0 is a straight
		// line at x 0. Pattern 1 uses x = (i % 5) - 2, giving -2, -1, 0, 1, 2 twice over, two
		// sweeps across the lanes.
		for (int p = 0; p < 2; p++)
		{
			pooling.pattern[p] = Obj("Pattern" + p, null, false);
			for (int i = 0; i < 10; i++)
				Coin(pooling.pattern[p].transform, new Vector3(p == 0 ? 0 : (i % 5) - 2, 0, i * 4));
		}
		// Lane centers on x, 4 apart, inside the 14-wide track.
		pooling.pathLane = new float[] { -4, 0, 4 };

		pooling.Gong = Obj("Gong", null, false);
		// The Gong's trigger spans the full 14-unit track width.
		Box(Obj("Collider", pooling.Gong.transform, true, "Gong"), new Vector3(0, 2, 0), new Vector3(14, 4, 2), true);
	}

	// Pieces 4 and 5 are broken tracks with a gap; 1 and 2 lead to a long jump; the others are plain.
	static GameObject Piece(int index, GameObject trackBuilder)
	{
		bool broken = index == 4 || index == 5;
		// Only pieces 4 and 5 get a tag on their root, "BrokkenTrack"; the others stay untagged.
		GameObject piece = Obj("Piece" + index, null, false, broken ? "BrokkenTrack" : null);
		Obj("EndPoint", piece.transform, new Vector3(0, 0, PieceLength));
		// Every piece has a BoostJump trigger 4 deep near its end, spanning z 83 to 87.
		Box(Obj("BoostJumpCollider", piece.transform, true, "BoostJump"), new Vector3(0, 2, PieceLength - 5), new Vector3(14, 4, 4), true);
		WaypointsScript waypoints = Obj("SpawnPoint", piece.transform, Vector3.zero).AddComponent<WaypointsScript>();
		waypoints.trackBuilder = trackBuilder;
		if (broken)
		{
			// The broken floor: Track covers z 0 to 35 and Track2 covers z 50 to 90, leaving a
			// 15-long gap. The inactive SideCollider, centered at z 42.5 and 15 deep, fills that
			// gap exactly when active, and it is handed to WaypointsScript.
			Box(Obj("Track", piece.transform, true, "Platform"), new Vector3(0, -1, 17.5f), new Vector3(14, 2, 35), false);
			Box(Obj("Track2", piece.transform, true, "Platform"), new Vector3(0, -1, 70), new Vector3(14, 2, 40), false);
			waypoints.sideCollider = Obj("SideCollider", piece.transform, false, "Platform");
			Box(waypoints.sideCollider, new Vector3(0, -1, 42.5f), new Vector3(14, 2, 15), false);
			// A BoostBrokken trigger sits at the piece's start, z 0 to 4.
			Box(Obj("BoostBrokken", piece.transform, true, "BoostBrokken"), new Vector3(0, 2, 2), new Vector3(14, 4, 4), true);
		}
		else
		{
			Box(Obj("Track", piece.transform, true, "Platform"), new Vector3(0, -1, PieceLength / 2), new Vector3(14, 2, PieceLength), false);
			// Piece 0 gets 2; the rest use index % 3 + 1, so pieces 1, 2, 3, 6, 7 and 8 get 2, 3,
			// 1, 1, 2 and 3. Broken pieces keep the component's own default.
			waypoints.obstacleCount = index == 0 ? 2 : index % 3 + 1;
		}
		// Coin patterns are flagged on pieces 3 and 7 only.
		waypoints.placePattern = index == 3 || index == 7;
		return piece;
	}

	static GameObject[] BuildPieces(GameObject trackBuilder)
	{
		GameObject[] pieces = new GameObject[9];
		for (int i = 0; i < pieces.Length; i++)
			pieces[i] = Piece(i, trackBuilder);
		return pieces;
	}

	// PlatfomPoolingScript builds the same chain from pools of pieces, when it is the track builder.
	// Pieces 0 and 4 follow themselves, so their pools hold the pieces ahead and those behind the
	// horse not yet returned.
	static void BuildTrackPool(GameObject gameManager, bool active)
	{
		// TrackPool is active only with the pooled track; its PoolingScript gets nothing but the
		// shared Gong.
		GameObject trackPool = Obj("TrackPool", gameManager.transform, active);
		PlatfomPoolingScript platforms = trackPool.AddComponent<PlatfomPoolingScript>();
		PoolingScript pooling = trackPool.AddComponent<PoolingScript>();
		PoolingScript scenePooling = gameManager.GetComponent<PoolingScript>();
		pooling.Gong = scenePooling.Gong;
		GameObject[][] environments = new GameObject[9][];
		for (int i = 0; i < 9; i++)
		{
			// Fourteen copies each of pieces 0 and 4 and two of each other piece, 42 in all; their
			// WaypointsScripts point at TrackPool instead of GameManager.
			environments[i] = new GameObject[i == 0 || i == 4 ? 14 : 2];
			for (int j = 0; j < environments[i].Length; j++)
				environments[i][j] = Piece(i, trackPool);
		}
		// environment1 to environment9 take pieces 0 to 8, each name one higher than the piece
		// index.
		platforms.environment1 = environments[0];
		platforms.environment2 = environments[1];
		platforms.environment3 = environments[2];
		platforms.environment4 = environments[3];
		platforms.environment5 = environments[4];
		platforms.environment6 = environments[5];
		platforms.environment7 = environments[6];
		platforms.environment8 = environments[7];
		platforms.environment9 = environments[8];
	}

	/// <summary>
	/// Each screen from Screen&lt;T&gt; starts inactive and is stored on ClickManager and on the
	/// screens that lead back to it; chained assignments give several components the very same
	/// object.
	/// </summary>
	static void BuildScreens(ClickManager click, MainScript mainScript, ScoreManager scoreManager, VirtualStore virtualStore, Transform ui)
	{
		GameObject gameManager = mainScript.gameObject;

		MainMenuScript mainMenu = Screen<MainMenuScript>("MainMenuHud", ui);
		click.mainMenuHid = mainMenu.gameObject;
		mainMenu.clickManager = click;
		mainMenu.rateThisAppHud = Obj("RateThisAppHud", mainMenu.transform, false);
		mainMenu.rateThisAppHud.AddComponent<RateThisApp>();
		mainMenu.StartAppGameObject = Obj("StartApp", mainMenu.transform);
		Set(mainMenu.gameObject.AddComponent<BannerHandler>(), "enableBannerOnStart", true);
		Set(mainMenu.gameObject.AddComponent<LoadingScreenHandler>(), "_showOnStart", false);
		click.muteButton = Obj("MuteButton", mainMenu.transform, false);

		GameplayHudScript gameplay = Screen<GameplayHudScript>("GamePlayHud", ui);
		click.gamePlayHud = gameplay.gameObject;
		gameplay.clickManager = click;
		// PowerupPanel is one object held by both ClickManager and the gameplay HUD; the progress
		// bar and the power-up image sit inside it.
		click.powerupPanel = gameplay.powerupPanel = Obj("PowerupPanel", gameplay.transform, false);
		click.progressBar = Obj("ProgressBar", click.powerupPanel.transform);
		click.progressBar.AddComponent<UISlider>();
		click.powerUpImage = Obj("PowerUpImage", click.powerupPanel.transform).AddComponent<UISprite>();
		click.multiplierLabel = Label("MultiplierLabel", gameplay.transform, "1X");
		DisplayControls display = gameplay.gameObject.AddComponent<DisplayControls>();
		// The jump and dash buttons are children of ButtonControls, so they stay hidden while it
		// is inactive.
		GameObject buttons = Obj("ButtonControls", gameplay.transform, false);
		display.controls = buttons.AddComponent<ControlsHandler>();
		display.swipeTutorial = Obj("SwipeTutorial", gameplay.transform, false);
		AnimatedControls animated = buttons.AddComponent<AnimatedControls>();
		animated.anim = buttons.AddComponent<Animator>();
		animated.group = buttons.AddComponent<CanvasGroup>();
		animated.startEnabled = true;
		Label("JumpButton", buttons.transform, "JUMP");
		Label("DashButton", buttons.transform, "DASH");

		GamePauseHandleScript pause = Screen<GamePauseHandleScript>("GamePauseHud", ui);
		click.gamePauseHud = gameplay.gamePauseHud = pause.gameObject;
		click.soundSpriteGamePause = Obj("SoundSprite", pause.transform).AddComponent<UISprite>();

		MissionHandleScript mission = Screen<MissionHandleScript>("MissionHud", ui);
		click.missionHud = mission.gameObject;
		mission.mainmenuHud = mainMenu.gameObject;
		mission.missionNo = Label("MissionNo", mission.transform);
		mission.missionLabel = Label("MissionLabel", mission.transform);
		// The token panel hangs from UI Root, not from the mission screen, so its activity does
		// not depend on MissionHud's.
		click.missionTokenPanel = Obj("MissionTokenPanel", ui, false).AddComponent<UITweener>();

		InAppPurchaseScript inApp = Screen<InAppPurchaseScript>("InAppPurchaseHud", ui);
		click.inAppPurchaseHud = inApp.gameObject;
		inApp.mainmenuHud = mainMenu.gameObject;
		FakeLoading fakeLoading = inApp.gameObject.AddComponent<FakeLoading>();
		Set(fakeLoading, "_loadOnStart", true);
		Set(fakeLoading, "_showAd", true);

		// One GetCoinsHud object is shared by ClickManager, VirtualStore and the power-ups shop.
		click.getCoinsHud = virtualStore.getCoinsHud = Obj("GetCoinsHud", ui, false);
		PowerUpsManagementScr shop = Screen<PowerUpsManagementScr>("PowerUpsHud", ui);
		click.powerUpsHud = shop.gameObject;
		shop.getCoinsHud = click.getCoinsHud;
		shop.mainMenuHud = mainMenu.gameObject;
		shop.powerupButton = Obj("PowerupButton", shop.transform).AddComponent<UIButton>();
		shop.totalCoinsLabel = Label("TotalCoins", shop.transform);
		shop.magnetCoinsLabel = Label("MagnetPrice", shop.transform);
		shop.shiledCoinsLabel = Label("ShieldPrice", shop.transform);
		shop.boostCoinsLabel = Label("BoostPrice", shop.transform);
		shop.multiplierCoinsLabel = Label("MultiplierPrice", shop.transform);
		shop.magnetProgressbar = Obj("MagnetBar", shop.transform).AddComponent<UISlider>();
		shop.shiledProgressbar = Obj("ShieldBar", shop.transform).AddComponent<UISlider>();
		shop.boostProgressbar = Obj("BoostBar", shop.transform).AddComponent<UISlider>();
		shop.multiplierProgressbar = Obj("MultiplierBar", shop.transform).AddComponent<UISlider>();
		shop.magnetCoinSprite = Obj("MagnetCoin", shop.transform);
		shop.shieldCoinSprite = Obj("ShieldCoin", shop.transform);
		shop.boostCoinSprite = Obj("BoostCoin", shop.transform);
		shop.multiplierCoinSprite = Obj("MultiplierCoin", shop.transform);

		GlobalHighScoreDataScript global = Obj("GlobalHighScore", ui).AddComponent<GlobalHighScoreDataScript>();
		GetSetHighscoreScript highscore = Screen<GetSetHighscoreScript>("HighscoreHud", ui);
		click.highscoreHud = highscore.gameObject;
		highscore.globalHighScoreDataScript = global;
		highscore.clickManager = click;
		highscore.scoreHandler = scoreManager;
		highscore.EnterYourNameHUD = Obj("EnterYourNameHud", highscore.transform, false);
		highscore.playerName = Label("PlayerName", highscore.EnterYourNameHUD.transform, "Player Name");
		highscore.GlobalLeaderBoardHUD = Obj("GlobalLeaderBoardHud", highscore.transform, false);
		// The same loading sprite serves both the highscore screen and the global leaderboard
		// data.
		highscore.loadingSpriteNew = global.loadingSpriteNew = Obj("LoadingSpriteNew", highscore.transform, false);
		highscore.connectionFailure = Obj("ConnectionFailure", ui, false);
		// The leaderboard HUD's rows fill the arrays ending in 1; the game-over leaderboard below
		// fills the unsuffixed ones.
		Rows(highscore.GlobalLeaderBoardHUD.transform, out global.nameLabels1, out global.scoreLabels1, out global.rankLabels1);

		GameOverScript gameOver = Screen<GameOverScript>("GameOverHud", ui);
		click.gameOverHud = gameOver.gameObject;
		gameOver.scoreHandler = scoreManager;
		gameOver.signin_button = Obj("SignInButton", gameOver.transform);
		gameOver.signout_button = Obj("SignOutButton", gameOver.transform, false);
		click.coinsGameoverLabel = Obj("CoinsLabel", gameOver.transform).AddComponent<Text>();
		click.scoreGameoverLabel = Obj("ScoreLabel", gameOver.transform).AddComponent<Text>();
		click.highScoreText = Obj("HighScoreText", gameOver.transform).AddComponent<Text>();
		click.displayHighScore = Obj("NewRecord", gameOver.transform, false);
		click.displayHighScore.AddComponent<Bounce>();
		click.continueGameHud = Obj("ContinueGameHud", gameOver.transform, false);
		GameObject share = Obj("ShareButtons", gameOver.transform, false);
		Enabler.StateHandler showShare = new Enabler.StateHandler { State = Enabler.State.Enabled, Trigger = Enabler.Trigger.OnEnable, List = new[] { share } };
		Enabler.StateHandler hideShare = new Enabler.StateHandler { State = Enabler.State.Disabled, Trigger = Enabler.Trigger.OnDisable, List = new[] { share } };
		Set(gameOver.gameObject.AddComponent<Enabler>(), "_stateList", new List<Enabler.StateHandler> { showShare, hideShare });
		GameObject scores = Obj("GameOverLeaderboard", gameOver.transform);
		global.loadingSprite = Obj("LoadingSprite", scores.transform);
		Rows(scores.transform, out global.nameLabels, out global.scoreLabels, out global.rankLabels);

		click.googleGameServicesHUD = Obj("GoogleGameServicesHud", ui, false);

		// The tutorial's hints.
		UITweener tutBottom = Obj("TutBottomPanel", ui, false).AddComponent<UITweener>();
		// One TutBottomPanel tweener is shared by ClickManager and MainScript, as are TapPanel and
		// TiltPanel.
		click.TutBottomPanel = mainScript.tutBottomPanel = tutBottom;
		mainScript.tutLabel = Label("TutLabel", tutBottom.transform);
		click.tapPanel = mainScript.tapPanel = Hint("TapPanel", ui, true);
		mainScript.jumpArrow = Hint("JumpArrow", ui, false);
		mainScript.tapPanelDash = Hint("TapPanelDash", ui, true);
		mainScript.tapPanelJump = Hint("TapPanelJump", ui, false);
		click.tiltPanel = mainScript.tiltPanel = Obj("TiltPanel", ui, false);
		mainScript.BannerDisabler = Obj("BannerDisabler", ui, false);
		mainScript.BannerDisabler.AddComponent<BannerHandler>();

		// housead sits at the scene root, outside UI Root, so Show does not list it among the
		// screens.
		GameObject housead = Obj("housead");
		housead.AddComponent<Image>();
		housead.AddComponent<Button>();
		housead.AddComponent<HouseAdEnabler>();

		UIViewport viewport = Obj("ViewportCamera", ui).AddComponent<UIViewport>();
		viewport.gameObject.AddComponent<Camera>();
		// Viewport corners at (-2, 1) and (2, -1) bound a 4 by 2 area around the UI Root origin.
		viewport.topLeft = Obj("TopLeft", ui, new Vector3(-2, 1, 0)).transform;
		viewport.bottomRight = Obj("BottomRight", ui, new Vector3(2, -1, 0)).transform;
	}

	static GameObject Hint(string name, Transform ui, bool isTap)
	{
		TapAnim hint = Obj(name, ui, false).AddComponent<TapAnim>();
		hint.isTap = isTap;
		// isJump is always the opposite of isTap.
		hint.isJump = !isTap;
		hint.tapAnimGo = Obj("TapSprite", hint.transform, false);
		hint.tapSpriteAnim = hint.tapAnimGo.AddComponent<UISpriteAnimation>();
		hint.jumpInitialArrow = Obj("JumpInitialArrow", hint.transform);
		// The hint's animation shows the tap sprite near its start and hides the hint at its end.
		Animation animation = hint.gameObject.AddComponent<Animation>();
		animation.clip = Clip(name, 1.2f);
		// Animation events call a method of the given name on components of the hint object.
		animation.clip.AddEvent(new AnimationEvent { time = 0.1f, functionName = "PlayTapAnim" });
		animation.clip.AddEvent(new AnimationEvent { time = 1.2f, functionName = "EndAnimationEvent" });
		animation.AddClip(animation.clip, name);
		return hint.gameObject;
	}

	static void Rows(Transform parent, out UILabel[] names, out UILabel[] scores, out UILabel[] ranks)
	{
		// Five rows, each with Rank, Name and Score labels; index i of every array belongs to Row
		// i + 1.
		names = new UILabel[5];
		scores = new UILabel[5];
		ranks = new UILabel[5];
		for (int i = 0; i < 5; i++)
		{
			Transform row = Obj("Row" + (i + 1), parent).transform;
			ranks[i] = Label("Rank", row);
			names[i] = Label("Name", row);
			scores[i] = Label("Score", row);
		}
	}

	static void BuildAds(Transform ui)
	{
		GameObject ads = Obj("Ads");
		ads.AddComponent<HeyzapHandler>();
		ads.AddComponent<HeyzapSetup>();
		Set(ads.AddComponent<HeyzapDebugger>(), "_debugMode", HeyzapDebugger.DebugMode.All);
		ads.AddComponent<HeyzapPreloader>();
	}

	static void BuildSettings(CameraFollow cameraFollow)
	{
		// Both backgrounds sit at z 400; the high one starts active and is the one the camera
		// follows, while the low one starts hidden.
		GameObject low = Obj("BackgroundLow", null, new Vector3(0, 10, 400), false);
		GameObject high = Obj("BackgroundHigh", null, new Vector3(0, 10, 400));
		cameraFollow.bgTransform = high.transform;

		GameObject settings = Obj("GraphicsSettings");
		GraphicsSettings graphics = settings.AddComponent<GraphicsSettings>();
		GraphicSettingsLoader loader = settings.AddComponent<GraphicSettingsLoader>();
		BackgroundSettings background = settings.AddComponent<BackgroundSettings>();
		Set(loader, "_lowToggle", Obj("LowToggle", settings.transform).AddComponent<Toggle>());
		Set(loader, "_highToggle", Obj("HighToggle", settings.transform).AddComponent<Toggle>());
		Set(background, "_low", low);
		Set(background, "_high", high);
		// GraphicsSettings reads the saved option in Start. With nothing saved, PlayerPrefs.GetInt
		// gives 0, which is Low, so BackgroundSettings is told Low even though the scene starts
		// with High active.
		Set(graphics, "_loader", loader);
		Set(graphics, "_background", background);
	}
}
