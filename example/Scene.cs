// The host's part of the game's scene: builds in code every object, prefab, layout and panel the
// scripts look up, and wires the fields the editor would set. The start and the tests both use it.
using System;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;

public class Scene
{
	public static readonly string[] BallNames = { "Red", "Blue", "Green", "Yellow", "Purple", "Orange", "Cyan", "White" };
	public GameObject player, mainCamera, mapCamera, main, goals, instructions, instructionText, endGame, exchange,
		freeCrate, adButton, options, cameraOptions, mainMenu, newReplay, help, exit, tiltIcon, background, collector,
		reveal, crusher, fireBase, playGames, playerSign, music, musicList, frames, backButton;
	public GameObject[] ballPrefabs;
	public GameObject binPrefab, woodBoxPrefab, hourGlassPrefab, coinPrefab, ironPrefab, copperPrefab, silverPrefab, goldPrefab, mineSignPrefab;
	public List<GameObject> panels = new List<GameObject>();
	public readonly Dictionary<Slider, Action> onSlide = new Dictionary<Slider, Action>();
	/// <summary>Each button and its handler, as the editor wires onClick.</summary>
	public readonly Dictionary<GameObject, Action> onClick = new Dictionary<GameObject, Action>();

	static GameObject Obj(string name, GameObject parent = null, float x = 0, float y = 0, float z = 0, string tag = null)
	{
		GameObject go = new GameObject(name);
		go.transform.SetParent(parent?.transform);
		go.transform.localPosition = new Vector3(x, y, z);
		if (tag != null)
			go.tag = tag;
		return go;
	}

	static T With<T>(GameObject go) where T : Component, new() { return go.AddComponent<T>(); }

	static Collider Body(GameObject go, float radius, bool rigid)
	{
		if (rigid)
			With<Rigidbody>(go);
		Collider c = With<Collider>(go);
		c.radius = radius;
		return c;
	}

	static TextMeshProUGUI Label(GameObject parent, string name) { return With<TextMeshProUGUI>(Obj(name, parent)); }

	static Slider Bar(GameObject parent, string name, float min, float max)
	{
		Slider s = With<Slider>(Obj(name, parent));
		s.minValue = min;
		s.maxValue = max;
		return s;
	}

	static Material Mat(float r, float g, float b) { return new Material { color = new Color(r, g, b, 1) }; }

	GameObject Panel(string name, bool open)
	{
		GameObject go = Obj(name);
		go.SetActive(open);
		panels.Add(go);
		return go;
	}

	GameObject Prefab(GameObject go)
	{
		Loop.MakePrefab(go);
		return go;
	}

	GameObject BallPrefab(string name, int index)
	{
		GameObject go = Obj(name, null, 0, 0, 0, "Ball");
		go.layer = 9;
		Ball ball = With<Ball>(go);
		float shade = (index + 1) / 9f;
		ball.Colors = new[] { Mat(shade, 0.3f, 1 - shade), Mat(1, 1, 1), Mat(1, 1, 0.5f) };
		ball.bscore = 10;
		ball.ps = Obj("ps", go);
		ball.lightB = Obj("light", go);
		Body(go, 0.5f, true);
		MeshRenderer renderer = With<MeshRenderer>(go);
		renderer.enabled = false;
		renderer.material = ball.Colors[0];
		With<AudioSource>(go);
		return Prefab(go);
	}

	GameObject Pickup<T>(string name, string tag) where T : MonoBehaviour, new()
	{
		GameObject go = Obj(name, null, 0, 0, 0, tag);
		With<T>(go);
		With<MovingToColect>(go);
		Body(go, 0.3f, true);
		return Prefab(go);
	}

	/// <summary>Builds the scene; the save folder is Application.persistentDataPath.</summary>
	public static Scene Build(string saveFolder)
	{
		Loop.Reset();
		Application.persistentDataPath = saveFolder;
		Scene s = new Scene();
		s.Make();
		return s;
	}

	void Make()
	{
		// Prefabs
		ballPrefabs = new GameObject[BallNames.Length];
		for (int i = 0; i < BallNames.Length; i++)
			ballPrefabs[i] = BallPrefab(BallNames[i], i);
		binPrefab = BallPrefab("Bin", 8);
		woodBoxPrefab = Obj("WoodBox", null, 0, 0, 0, "Obstacle");
		With<Obst>(woodBoxPrefab);
		Body(woodBoxPrefab, 0.5f, false);
		With<MeshRenderer>(woodBoxPrefab).enabled = false;
		Prefab(woodBoxPrefab);
		hourGlassPrefab = Obj("HourGlass");
		With<AudioSource>(hourGlassPrefab);
		With<HoureGlass>(hourGlassPrefab).freezTimeSeconds = 10;
		Prefab(hourGlassPrefab);
		coinPrefab = Pickup<Coin>("GoldCoin", "Untagged");
		ironPrefab = Pickup<Bar>("Iron", "Collectible");
		copperPrefab = Pickup<Bar>("Copper", "Collectible");
		silverPrefab = Pickup<Bar>("Silver", "Collectible");
		goldPrefab = Pickup<Bar>("Gold", "Collectible");

		mineSignPrefab = Obj("mineSign");
		MapSign sign = With<MapSign>(mineSignPrefab);
		With<MeshRenderer>(mineSignPrefab);
		GameObject plate = Obj("Plate", mineSignPrefab, 0, 6, 0);
		sign.plate = With<Canvas>(plate);
		With<LookAtCamera>(plate);
		With<GraphicRaycaster>(Obj("Raycaster", plate));
		sign.levelTxt = Label(plate, "Level");
		GameObject enter = Obj("Enter", plate);
		sign.enterLevel = With<Button>(enter);
		With<Image>(enter);
		sign.doneMat = Mat(0.4f, 0.4f, 0.4f);
		sign.activeMat = Mat(1, 0.8f, 0);
		sign.canBuyColor = new Color32(0, 200, 0, 255);
		sign.canNotBuyColor = new Color32(200, 0, 0, 255);
		sign.hasPlayedLevelColor = new Color32(120, 120, 120, 255);
		sign.invisableColor = new Color32(0, 0, 0, 0);
		Prefab(mineSignPrefab);

		// Player, cameras and the board
		player = Obj("Player");
		Globals globals = With<Globals>(player);
		MapManagment map = With<MapManagment>(player);
		GenerateBalls generate = With<GenerateBalls>(player);
		DesignLevel design = With<DesignLevel>(player);
		SelectBalls select = With<SelectBalls>(player);
		With<AudioSource>(player);

		mainCamera = Obj("Main Camera", null, 0.7f, -12.7f, -4.5f, "MainCamera");
		With<Camera>(mainCamera);
		CameraMove cameraMove = With<CameraMove>(mainCamera);
		With<MainCameraControl>(mainCamera);
		mapCamera = Obj("MapCamera", null, -470, 60, -9640);
		With<Camera>(mapCamera);
		Light light = With<Light>(Obj("Light"));

		background = Obj("Background", null, 5.5f, -7, 20);
		With<MeshRenderer>(background).material = Mat(1, 1, 1);
		BackgroundColor backColor = With<BackgroundColor>(background);
		backColor.inDec = new List<bool> { true, false, true };
		BackGroundMove backMove = With<BackGroundMove>(background);
		backMove.cam = mainCamera;
		backMove.movingTime = 6;

		collector = Obj("MainCollector", null, 5.5f, -12, 0, "Collector");
		Body(collector, 0.5f, false);
		reveal = Obj("Reveal", null, 5.5f, -7.5f, 0);
		Body(reveal, 8, false).isTrigger = true;
		With<VizalizerCollider>(reveal);
		crusher = Obj("Crusher", null, 11.5f, -6, 0);
		Body(crusher, 0.5f, false);
		With<Destroy1BallpC>(crusher).pC = 6;

		GameObject left = Obj("LeftWall", null, -1.5f, -7.5f, 0, "Wall");
		GameObject right = Obj("RightWall", null, 12.5f, -7.5f, 0, "Wall");
		GameObject bottom = Obj("BottomWall", null, 5.5f, -11, 0, "Wall");
		foreach (GameObject wall in new[] { left, right, bottom })
			Body(wall, 0.5f, false);
		cameraMove.aristera.Add(left);
		cameraMove.dexia.Add(right);
		cameraMove.kato.Add(bottom);
		cameraMove.offsetAr = 1;
		cameraMove.offsetDex = -1;
		cameraMove.offsetKato = 1;
		cameraMove.movingTime = 3;
		cameraMove.sensitivity = 0.5f;
		cameraMove.bSelect = select;

		// Layouts 0..12: one spawn row (two on odd numbers), a holder with a cracking wall on odd
		// numbers and a thick wall on every third, and the three edge walls.
		List<FatWalls> fatWalls = new List<FatWalls>();
		for (int n = 0; n <= 12; n++)
		{
			setsForStarting set = new setsForStarting { levelNum = n };
			for (int g = 0; g < 1 + n % 2; g++)
			{
				GameObject group = Obj("Spawn" + n + "_" + g, null, 0, -6 - 3 * g, 0, "GenGroup");
				for (int p = 0; p < 12; p++)
					Obj("Point" + p, group, p, 0, 0, "GenPoint");
				set.GenPoints.Add(group);
			}
			GameObject holder = Obj("Holder" + n, null, 0, -6, 0, "WallHolder");
			set.holders.Add(holder);
			set.holdersScale.Add(new Vector3(1, 1, 1));
			set.walls.AddRange(new[] { left, right, bottom });
			if (n % 2 == 1)
			{
				GameObject crack = Obj("CrackWall" + n, holder, 2, -0.9f, 0, "Wall");
				Body(crack, 0.5f, false);
				With<DisablingWalls>(crack).cracks = 2;
				set.walls.Add(crack);
			}
			if (n % 3 == 0)
			{
				GameObject fat = Obj("FatWall" + n, holder, 4, -0.9f, 0, "Wall");
				Body(fat, 0.5f, false);
				FatWalls thick = With<FatWalls>(fat);
				thick.L = true;
				thick.LNPosition = new Vector3(4, -0.9f, 0);
				thick.LSPosition = new Vector3(4, -1.3f, 0);
				fatWalls.Add(thick);
				set.walls.Add(fat);
			}
			design.setLvl.Add(set);
		}
		foreach (FatWalls thick in fatWalls)
		{
			thick.fatFactor = design.setLvl[10].holders[0];
			thick.fatFactor2 = design.setLvl[11].holders[0];
			thick.fatFactor3 = design.setLvl[12].holders[0];
		}
		cameraMove.up1 = design.setLvl[1].GenPoints[0];
		cameraMove.up2 = design.setLvl[3].GenPoints[0];
		cameraMove.up3 = design.setLvl[5].GenPoints[0];
		design.mainCam = cameraMove;

		// Panels
		main = Panel("Main", true);
		MainPanel hud = With<MainPanel>(main);
		hud.LogoIm = With<Image>(Obj("Logo", main));
		hud.GLogo = new Sprite { name = "game logo" };
		hud.GPLogo = new Sprite { name = "play games logo" };
		hud.picksTxt = Label(main, "Picks");
		hud.lunchesTxt = Label(main, "Lunchboxes");
		hud.coinIm = Obj("CoinIcon", main);
		hud.coinTxt = Label(hud.coinIm, "CoinsText");
		hud.ironIm = Obj("IronIcon", main);
		hud.ironTxt = Label(hud.ironIm, "IronText");
		hud.copperIm = Obj("CopperIcon", main);
		hud.copperTxt = Label(hud.copperIm, "CopperText");
		hud.silverIm = Obj("SilverIcon", main);
		hud.silverTxt = Label(hud.silverIm, "SilverText");
		hud.goldIm = Obj("GoldIcon", main);
		hud.goldTxt = Label(hud.goldIm, "GoldText");
		hud.XPBar = Bar(main, "XPBar", 0, 1234);
		hud.timerBar = Bar(main, "TimerBar", 0, 124);

		instructions = Panel("Instructions", true);
		instructionText = Obj("InstructionText", instructions);
		Text text = With<Text>(instructionText);
		TypeWritter typer = With<TypeWritter>(instructionText);
		typer.InstPanel = instructions;
		typer.defFont = new Font();
		typer.numFont = new Font();
		ShowInstructions show = With<ShowInstructions>(instructions);
		show.InstTxt = text;
		show.InstGO = instructionText;

		goals = Panel("Goals", true);
		GoalsPanel goalsPanel = With<GoalsPanel>(goals);
		GameObject[] goalPanels = new GameObject[7];
		Slider[] goalSliders = new Slider[7];
		for (int i = 0; i < 7; i++)
		{
			goalPanels[i] = Obj("G" + (i + 1) + "Panel", goals);
			goalSliders[i] = Bar(goalPanels[i], "G" + (i + 1) + "Slider", 0, 1);
		}
		goalsPanel.G1Panel = goalPanels[0]; goalsPanel.G2Panel = goalPanels[1]; goalsPanel.G3Panel = goalPanels[2];
		goalsPanel.G4Panel = goalPanels[3]; goalsPanel.G5Panel = goalPanels[4]; goalsPanel.G6Panel = goalPanels[5];
		goalsPanel.G7Panel = goalPanels[6];
		goalsPanel.G1Sld = goalSliders[0]; goalsPanel.G2Sld = goalSliders[1]; goalsPanel.G3Sld = goalSliders[2];
		goalsPanel.G4Sld = goalSliders[3]; goalsPanel.G5Sld = goalSliders[4]; goalsPanel.G6Sld = goalSliders[5];
		goalsPanel.G7Sld = goalSliders[6];

		adButton = Panel("AdButton", true);
		With<Button>(adButton);
		Ads ads = With<Ads>(adButton);
		ads.instPnl = instructions;
		ads.instText = instructionText;
		goalsPanel.showAddBtn = adButton;

		endGame = Panel("EndGame", false);
		EndGamePanel end = With<EndGamePanel>(endGame);
		end.scoreTxt = Label(endGame, "Score");
		end.coinsTxt = Label(endGame, "CoinsTotal");
		end.ironTxt = Label(endGame, "IronTotal");
		end.copperTxt = Label(endGame, "CopperTotal");
		end.silverTxt = Label(endGame, "SilverTotal");
		end.goltTxt = Label(endGame, "GoldTotal");
		end.G1Im = Obj("G1Image", endGame); end.G2Im = Obj("G2Image", endGame); end.G3Im = Obj("G3Image", endGame);
		end.G4Im = Obj("G4Image", endGame); end.G5Im = Obj("G5Image", endGame); end.G6Im = Obj("G6Image", endGame);
		end.G7Im = Obj("G7Image", endGame);

		mainMenu = Panel("MainMenu", true);
		MainMenuPanel menu = With<MainMenuPanel>(mainMenu);
		menu.NewGameBtn = Obj("NewGameButton", mainMenu);
		menu.PrvGameBtn = Obj("ReplayButton", mainMenu);
		menu.instPanel = instructions;
		menu.instTxt = instructionText;
		onClick[menu.NewGameBtn] = menu.BuyAndNewGame;
		onClick[menu.PrvGameBtn] = menu.ReplayAndNewGame;
		onClick[Obj("SoundToggle", mainMenu)] = menu.ToggleSounds;

		newReplay = Panel("NewReplay", false);
		NewReplayPanel newOrReplay = With<NewReplayPanel>(newReplay);
		newOrReplay.newBtn = Obj("NewLevelButton", newReplay);
		newOrReplay.replayBtn = Obj("ReplayLevelButton", newReplay);
		onClick[newOrReplay.newBtn] = generate.NewGameFuction;
		onClick[newOrReplay.replayBtn] = generate.NewGameFuction;

		exchange = Panel("Exchange", false);
		Craft craft = With<Craft>(exchange);
		craft.selPanel = Obj("SellPanel", exchange);
		craft.ironBtn = Obj("SellIron", craft.selPanel); craft.ironTxt = Label(craft.selPanel, "IronCount").gameObject;
		craft.copperBtn = Obj("SellCopper", craft.selPanel); craft.copperTxt = Label(craft.selPanel, "CopperCount").gameObject;
		craft.silverBtn = Obj("SellSilver", craft.selPanel); craft.silverTxt = Label(craft.selPanel, "SilverCount").gameObject;
		craft.goldBtn = Obj("SellGold", craft.selPanel); craft.goldTxt = Label(craft.selPanel, "GoldCount").gameObject;
		craft.coins1Txt = Label(craft.selPanel, "SellCoins").gameObject;
		craft.buyPanel = Obj("BuyPanel", exchange);
		craft.pickBtn = Obj("BuyPick", craft.buyPanel); craft.pickTxt = Label(craft.buyPanel, "PickPrice").gameObject;
		craft.lB1Btn = Obj("BuyLunchBox1", craft.buyPanel); craft.lB1Txt = Label(craft.buyPanel, "LunchBox1Price").gameObject;
		craft.lB2Btn = Obj("BuyLunchBox2", craft.buyPanel); craft.lB2Txt = Label(craft.buyPanel, "LunchBox2Price").gameObject;
		craft.lB3Btn = Obj("BuyLunchBox3", craft.buyPanel); craft.lB3Txt = Label(craft.buyPanel, "LunchBox3Price").gameObject;
		craft.coins2Txt = Label(craft.buyPanel, "BuyCoins").gameObject;
		craft.mainPnl = main;
		craft.mainCam = mainCamera;
		craft.startPanel = mainMenu;
		// Craft shows what can be sold or bought once it has checked.
		craft.selPanel.SetActive(false);
		craft.buyPanel.SetActive(false);
		onClick[craft.ironBtn] = craft.SellIron; onClick[craft.copperBtn] = craft.SellCoper;
		onClick[craft.silverBtn] = craft.SellSilver; onClick[craft.goldBtn] = craft.SellGold;
		onClick[craft.pickBtn] = craft.BuyPick; onClick[craft.lB1Btn] = craft.BuyLunchBox1;
		onClick[craft.lB2Btn] = craft.BuyLunchBox2; onClick[craft.lB3Btn] = craft.BuyLunchBox3;
		onClick[Obj("ExchangeClose", exchange)] = craft.clickToClose;

		freeCrate = Panel("FreeCrate", false);
		GetFreeCoinsAndSupplies crate = With<GetFreeCoinsAndSupplies>(freeCrate);
		crate.restart = newReplay;
		crate.instPnl = instructions;
		crate.instText = instructionText;
		onClick[freeCrate] = crate.clickCrate;
		onClick[adButton] = ads.AddClicked;

		options = Panel("Options", false);
		OptionsMenu optionsMenu = With<OptionsMenu>(options);
		optionsMenu.leaderboardBtn = Obj("LeaderboardButton", options);
		optionsMenu.musicbtn = With<Image>(Obj("MusicButton", options));
		optionsMenu.sFXbtn = With<Image>(Obj("SoundButton", options));
		optionsMenu.musicSld = Bar(options, "MusicSlider", 0, 2);
		optionsMenu.SFXSld = Bar(options, "SoundSlider", 0, 2);
		optionsMenu.active = new Color32(255, 255, 255, 255);
		optionsMenu.inactive = new Color32(90, 90, 90, 255);
		onSlide[optionsMenu.musicSld] = optionsMenu.channgeMusicVolume;
		onSlide[optionsMenu.SFXSld] = optionsMenu.channgeSoundFXVolume;
		onClick[optionsMenu.musicbtn.gameObject] = optionsMenu.toggleMusic;
		onClick[optionsMenu.sFXbtn.gameObject] = optionsMenu.toggleSFX;
		onClick[Obj("SaveButton", options)] = globals.UpdateAndSaveData;

		cameraOptions = Panel("CameraOptions", false);
		CameraOptionsPanel cameraPanel = With<CameraOptionsPanel>(cameraOptions);
		cameraPanel.camAutoBtn = With<Image>(Obj("AutoButton", cameraOptions));
		cameraPanel.camManualBtn = With<Image>(Obj("TiltButton", cameraOptions));
		cameraPanel.camMixedBtn = With<Text>(Obj("MixedButton", cameraOptions));
		cameraPanel.zPosSlider = Bar(cameraOptions, "DepthSlider", 2, 12);
		cameraPanel.active = optionsMenu.active;
		cameraPanel.inactive = optionsMenu.inactive;
		cameraPanel.mainCam = cameraMove;
		onSlide[cameraPanel.zPosSlider] = cameraPanel.changeZSelection;
		onClick[cameraPanel.camAutoBtn.gameObject] = (Action)cameraPanel.cameraAuto + cameraPanel.cameraOptionsUdate;
		onClick[cameraPanel.camManualBtn.gameObject] = (Action)cameraPanel.cameraManual + cameraPanel.cameraOptionsUdate;
		onClick[cameraPanel.camMixedBtn.gameObject] = (Action)cameraPanel.cameraMixed + cameraPanel.cameraOptionsUdate;

		help = Panel("Help", false);
		tiltIcon = Obj("TiltIcon", help);
		With<rotateWithDivice>(tiltIcon);
		exit = Panel("Exit", false);
		onClick[Obj("OptionsButton", main)] = () => options.SetActive(true);
		onClick[Obj("CameraOptionsButton", main)] = () => cameraOptions.SetActive(true);
		onClick[Obj("HelpButton", main)] = () => help.SetActive(true);

		backButton = Obj("BackButton");
		HandleAndroidButtons back = With<HandleAndroidButtons>(backButton);
		back.main = mainMenu; back.xChange = exchange; back.instructions = instructions; back.endGame = endGame;
		back.options = options; back.help = help; back.cameraOpts = cameraOptions; back.exit = exit;
		onClick[Obj("QuitButton", exit)] = back.exitApp;
		onClick[Obj("StayButton", exit)] = () => exit.SetActive(false);

		// Services and the rest
		playGames = Obj("PlayGames");
		GooglePlayManager gps = With<GooglePlayManager>(playGames);
		gps.logoCanvas = hud.LogoIm;
		gps.gameLogo = hud.GLogo;
		gps.instrPnl = instructions;
		gps.instTxt = typer;
		gps.pingAddress = "127.0.0.1";
		gps.score = "board_score"; gps.famous = "board_wealth"; gps.coins = "board_coins"; gps.iron = "board_iron";
		gps.copper = "board_copper"; gps.silver = "board_silver"; gps.gold = "board_gold"; gps.time = "board_time";
		onClick[optionsMenu.leaderboardBtn] = gps.OnShowLeaderBoard;

		fireBase = Obj("FireBase");
		fireBaseExtern fire = With<fireBaseExtern>(fireBase);
		fire.ConectToFireNewUser = "connectNewUser()";
		fire.Instr = instructionText;
		fire.InstrPanel = instructions;

		music = Obj("Music");
		With<AudioSource>(music);
		With<Music>(music).music = new[] { new AudioClip { name = "tune 1" }, new AudioClip { name = "tune 2" } };
		musicList = Obj("MusicList");
		With<AudioSource>(musicList);
		MusicList list = With<MusicList>(musicList);
		list.normal = new AudioClip { name = "normal" };
		list.high = new AudioClip { name = "high score" };
		musicList.GetComponent<AudioSource>().clip = list.normal;
		frames = Obj("FrameCounter");
		With<frameCounter>(frames).frc = Label(frames, "FPS");

		playerSign = Obj("PlayerSign", null, -460, -49, -9510);
		With<NavMeshAgent>(playerSign);
		With<PlayerSign>(playerSign);

		globals.instPnl = instructions;
		globals.goalsPanel = goals;
		globals.startPanel = mainMenu;
		globals.EndGamePan = endGame;
		globals.GPS = gps;
		map.mapCam = mapCamera;
		map.mainCam = mainCamera;
		map.bAs = exchange;
		map.mapXLimits = new Vector2(-1000, 0);
		map.mapYLimits = new Vector2(-10000, -9000);
		map.playerSign = playerSign;
		map.mineSign = mineSignPrefab;
		map.mainLight = light;
		generate.InstArray = ballPrefabs;
		generate.BallNames = BallNames;
		generate.mainUp = main;
		generate.XChan = exchange;
		generate.freeGoodies = freeCrate;
		generate.instPnl = instructions;
		generate.seconds = 0.1f;
		generate.woodBox = woodBoxPrefab;
		generate.hGlass = hourGlassPrefab;
		select.goldCoin = coinPrefab;
		select.iron = ironPrefab;
		select.bin = binPrefab;
		select.copper = copperPrefab;
		select.silver = silverPrefab;
		select.gold = goldPrefab;
		select.back = backColor;
	}
}
