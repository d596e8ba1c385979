/*
 * Builds each scene in code: objects, components and the references between them. Register stores
 * the Premium flag and passes one builder delegate per scene name to EngineHost.RegisterScene.
 * Each builder creates objects through the helpers brought in from Build with using static, then
 * links them by assigning component fields. The links often point both ways, so the referenced
 * objects are created first and the back-references are assigned last. Race reads the chosen track
 * and vehicle from PlayerPrefs and derives the course name, score key and star bands from the
 * track index.
 */
using UnityEngine;
using UnityEngine.UI;
using static Build;

/// <summary>
/// Builds each scene that the game loads, as the engine's scene files would hold it.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// MainMenu reads this when it builds, to choose which tutorial step gets a true third argument
	/// and to set mPremiumBool, so a change affects only menus built afterwards.
	/// </summary>
	public static bool Premium;

	/// <summary>
	/// The index is the track number 0 to 17, three tracks per circuit (Race uses track / 3); 16 is
	/// crash mode and 17 is the bonus track. ScoreKeys uses the same order, and both arrays must
	/// keep the same length because Race indexes ScoreKeys with a track clamped to TrackNames.
	/// </summary>
	public static readonly string[] TrackNames = {
		"Los Angeles", "Rally", "Desert", "Forest", "Winter", "Airport", "Highway", "Residential",
		"Los Angeles Night", "Rally Night", "Desert Night", "Forest Night", "Winter Night", "Airport Night",
		"Highway Night", "Residential Night", "Crash Mode", "Bonus"
	};
	static readonly string[] ScoreKeys = {
		"SingleLA", "SingleRally", "SingleDesert", "SingleForest", "SingleWinter", "SingleAirport",
		"SingleHighway", "SingleRes", "SingleLANight", "SingleRallyNight", "SingleDesertNight",
		"SingleForestNight", "SingleWinterNight", "SingleAirportNight", "SingleHighwayNight",
		"SingleResNight", "SingleCrash", "SingleBonus"
	};
	/// <summary>Star bands of each circuit, as CarMain.ChangeStarCircuitValues labels them.</summary>
	static readonly int[][] Bands = {
		new[] { 5000, 35000, 75000, 100000 }, new[] { 30000, 50000, 80000, 110000 },
		new[] { 40000, 90000, 120000, 150000 }, new[] { 60000, 115000, 145000, 170000 },
		new[] { 60000, 110000, 145000, 170000 }, new[] { 1000, 1500, 2000, 2500 }
	};

	/// <summary>
	/// Premium is stored before any builder can run. Both race scenes build Race(0), the training
	/// levels build Race(1) and Race(2), and both store scenes build a lone AddToIAP object named
	/// Store.
	/// </summary>
	public static void Register(bool premium)
	{
		Premium = premium;
		EngineHost.RegisterScene("Splash", Splash);
		EngineHost.RegisterScene("MainMenu", MainMenu);
		EngineHost.RegisterScene("LoadRace", () => Race(0));
		EngineHost.RegisterScene("LoadTournament", () => Race(0));
		EngineHost.RegisterScene("CircuitFinish", CircuitFinish);
		EngineHost.RegisterScene("Training_Level1", () => Race(1));
		EngineHost.RegisterScene("Training_Level2", () => Race(2));
		EngineHost.RegisterScene("IAP2", () => Make<AddToIAP>("Store"));
		EngineHost.RegisterScene("IAPMenu", () => Make<AddToIAP>("Store"));
	}

	static void Splash()
	{
		animationPlayStart start = Make<Image>("Splash").gameObject.AddComponent<animationPlayStart>();
		start.mSprites = Assets<Sprite>("Splash", 20);
	}

	static TrackIndex Box(string name, int index)
	{
		// m_Index is the position within a row, so CarBox3, CircuitBox3 and TrackBox3 all carry 3
		// and only their names tell them apart.
		TrackIndex box = Collide(Obj(name), "SelectBox").AddComponent<TrackIndex>();
		box.m_Index = index;
		return box;
	}

	static GameObject Demand(string name)
	{
		GameObject go = Make<Image>(name).gameObject;
		go.AddComponent<animationPlayDemand>().mSprites = Assets<Sprite>(name, 8);
		return go;
	}

	static void MainMenu()
	{
		// The fade, accounts, panel and animation objects are made first so they can be assigned
		// to MenuMain when it is created further down.
		FadeOut2 fade = Make<FadeOut2>("Fade");
		fade.gameObject.AddComponent<Image>();
		ManagerAccounts accounts = Make<ManagerAccounts>("Accounts");
		GameObject mainPanel = Obj("MainPanel", null, false);
		mainPanel.AddComponent<EMOpenCloseMotion>();
		DoUIAnimations motions = Make<DoUIAnimations>("UIAnimations");
		motions.mObject = mainPanel;

		SelectIndexTrack circuits = Collide(Obj("CircuitSelector")).AddComponent<SelectIndexTrack>();
		// Prices, names and buy objects are parallel arrays over the seven circuits; the Bonus Cup
		// at index 5 costs 0.
		circuits.m_CircuitPrice = new[] { 500, 5000, 10000, 20000, 30000, 0, 40000 };
		circuits.m_cirName = new[] { "Day Cup", "Rally Cup", "Highway Cup", "Night Cup", "Night Rally Cup", "Bonus Cup", "Practice Cup" };
		circuits.m_BuyCirCtn = new GameObject[7];
		for (int i = 0; i < 7; i++)
			circuits.m_BuyCirCtn[i] = Demand("BuyCircuit" + i);
		circuits.mRatePanel = Obj("RatePanel", null, false);
		Fill(circuits, 7);
		SelectCourse courses = Make<SelectCourse>("Courses");
		courses.m_courseSel = circuits;
		SelectIndexCar carSelector = Collide(Obj("CarSelector")).AddComponent<SelectIndexCar>();
		SelectIndexTrackPrac trackSelector = Collide(Obj("TrackSelector")).AddComponent<SelectIndexTrackPrac>();
		// There are 14 car boxes for the 14 vehicles, 7 circuit boxes, and 16 track boxes matching
		// the 16 entries of menu.trackNames.
		for (int i = 0; i < 14; i++)
			Box("CarBox" + i, i);
		for (int i = 0; i < 7; i++)
			Box("CircuitBox" + i, i);
		for (int i = 0; i < 16; i++)
			Box("TrackBox" + i, i);

		GameObject tutorialBox = Obj("TutorialBox", null, false);
		TutorialMain tutorial = tutorialBox.AddComponent<TutorialMain>();
		tutorial.mTutBoxes = new GameObject[6];
		tutorial.mTutPremium = new GameObject[7];
		// The loop runs seven times for the premium steps and stops regular steps at six. The
		// third argument is true only for step 1, in the regular set when Premium is false and in
		// the premium set when it is true.
		for (int i = 0; i < 7; i++)
		{
			if (i < 6)
				tutorial.mTutBoxes[i] = Obj("TutStep" + i, tutorialBox, i == 1 && !Premium);
			tutorial.mTutPremium[i] = Obj("TutPremiumStep" + i, tutorialBox, i == 1 && Premium);
		}

		GameObject menuObject = Obj("Menu");
		MenuMain menu = menuObject.AddComponent<MenuMain>();
		menu.mPremiumBool = Premium;
		menu.isRotating = true;
		menu.m_fade = fade;
		menu.mAccounts = accounts;
		menu.mTScore = menuObject.AddComponent<ManagerScores>();
		menu.mAnimationStuff = motions;
		// One SelectIndexTrack fills three MenuMain fields.
		menu.m_CircuitIndex = menu.mCircuitIndex = menu.m_CircuitScript = circuits;
		menu.mTutorialObject = tutorialBox;
		menu.vehicleNames = new[] { "Pickup", "Sedan", "Hatchback", "Muscle", "Van", "Taxi", "Police", "Sports", "Jeep", "Limo", "Truck", "Bus", "Monster", "Tanker" };
		menu.vehicleLock = new bool[14];
		menu.vehicleAmt = new int[14];
		// Car 0 is left unlocked with price 0; car i is locked and costs 1000 * i, so the Taxi at
		// index 5 costs 5000.
		for (int i = 1; i < 14; i++)
		{
			menu.vehicleLock[i] = true;
			menu.vehicleAmt[i] = 1000 * i;
		}
		menu.trackNames = new string[16];
		// Only the first 16 names are copied, leaving out Crash Mode and Bonus, while trackAmt and
		// mUnlockedValue get 17 entries, all 2500.
		System.Array.Copy(TrackNames, menu.trackNames, 16);
		menu.trackAmt = new int[17];
		menu.mUnlockedValue = new int[17];
		for (int i = 0; i < 17; i++)
			menu.trackAmt[i] = menu.mUnlockedValue[i] = 2500;
		menu.carLockAmtText = Make<Text>("CarPrice").gameObject;
		menu.mCarUnlockCoins = Make<Text>("CarUnlockCoins").gameObject;
		menu.buyCar = Demand("BuyCar");
		menu.lockedImage = Obj("LockedImage");
		menu.mNoUnlock = Obj("NoUnlockNotice", null, false);
		menu.mLoginNotif = Obj("LoginNotice", null, false);
		menu.mLoginNotifcationStart = Obj("LoginStartNotice", null, false);
		menu.mLoginPanel = Obj("LoginPanel", null, false);
		menu.mainUI = new[] { Obj("MainScreen") };
		menu.trackUI = new[] { Obj("TrackScreen") };
		menu.carUI = new[] { Obj("CarScreen") };
		menu.vehicleModel = new GameObject[14];
		for (int i = 0; i < 14; i++)
			menu.vehicleModel[i] = Obj("Car" + i);
		menu.vehicleStats = Assets<Sprite>("Stats", 14);
		Fill(menu, 17);
		menu.mStarSprite2 = Assets<Sprite>("Stars", 5);
		// The menu exists only at this point, so the back-links from the selectors and the
		// tutorial are set last.
		circuits.m_Menu = circuits.m_Main = carSelector.m_Menu = trackSelector.m_Menu = tutorial.mMainMenu = menu;

		Collide(Obj("StopRotating")).AddComponent<StopRotating>().menuScript = menu;
		Collide(Obj("StopRotateTrigger"), "StopRotate");
		// The turntable's collider starts disabled, and StopRotatingEnabled is given it as
		// myCollider.
		BoxCollider turntable = Collide(Obj("CarTurntable")).GetComponent<BoxCollider>();
		turntable.enabled = false;
		Collide(Obj("StopRotatingEnabled")).AddComponent<StopRotatingEnabled>().myCollider = turntable;
		Collide(Obj("EnableTrigger"), "EnableTrigger");
		Make<PlaySpriteS>("PlaySprite").m_M = Obj("SpriteM", null, false);
		Make<DynamicTextureSequence_CSharp>("TextureSequence").pictures = Assets<Texture2D>("Picture", 6);
		animationPlay loop1 = Make<Image>("Flag").gameObject.AddComponent<animationPlay>();
		loop1.mSprites = Assets<Sprite>("Flag", 8);
		loop1.mPlay = loop1.mForever = true;
		animationPlay2 loop2 = Make<Image>("Coin").gameObject.AddComponent<animationPlay2>();
		loop2.mImage = loop2.GetComponent<Image>();
		loop2.mSprites = Assets<Sprite>("Coin", 6);
		Make<Image>("Arrow").gameObject.AddComponent<animationPlay3>().mSprites = Assets<Sprite>("Arrow", 6);
	}

	/// <summary>The race: kind 0 a race, 1 and 2 the training levels, which hold the first
	/// track's values but their own name and score key.</summary>
	static void Race(int kind)
	{
		// Training always uses track 0. Otherwise a missing key reads as 0 and an out-of-range
		// value is clamped, so a saved 25 becomes 17, the bonus track.
		int track = kind > 0 ? 0 : Mathf.Clamp(PlayerPrefs.GetInt("SelectedTrack"), 0, TrackNames.Length - 1);
		// The vehicle is not clamped here; only the camera target below clamps it to 0 to 13.
		int vehicle = PlayerPrefs.GetInt("SelectedVehicle");

		GameObject aButton = Collide(Obj("AButton"));
		// "A" is the name that the press and release commands pass to VCButtonBase.GetInstance.
		aButton.AddComponent<VCButtonBase>().vcName = "A";
		Make<Text>("EarnedCoins");
		Make<Text>("Score");
		Obj("Score_Bg");
		Camera mainCamera = Make<Camera>("Main Camera");
		mainCamera.fieldOfView = 65f;
		SmoothFollowC follow = mainCamera.gameObject.AddComponent<SmoothFollowC>();
		CameraControl cameraControl = mainCamera.gameObject.AddComponent<CameraControl>();
		TextMesh comboText = Label("ComboTextMesh");
		comboText.gameObject.AddComponent<ComboInfo>().mCamera = mainCamera;

		GameObject points = Label("PointsText").gameObject;
		// The one points label is passed to MakePrefab and is also the textObject of every car's
		// showPoints.
		EngineHost.MakePrefab(points);
		// All 14 vehicles are built whatever the choice; the index matches the vehicle number, and
		// cars and flames are parallel to vehicles.
		GameObject[] vehicles = new GameObject[14];
		CarControl[] cars = new CarControl[14];
		NitroScript[] flames = new NitroScript[14];
		for (int i = 0; i < 14; i++)
		{
			vehicles[i] = Vehicle(i, points);
			cars[i] = vehicles[i].GetComponent<CarControl>();
			flames[i] = vehicles[i].GetComponent<NitroScript>();
		}
		follow.target = vehicles[Mathf.Clamp(vehicle, 0, 13)].transform;

		// Slots 0 to 2 hold the path cars and slot 3 the stopped tanker at z = 80.
		CarControl[] traffic = new CarControl[4];
		for (int i = 0; i < 3; i++)
			traffic[i] = Traffic(i, points);
		GameObject tanker = TrafficCar("StoppedTraffic", new Vector3(0f, 0f, 80f), points);
		tanker.GetComponent<ComboSetup>().mStoppedTraffic = true;
		traffic[3] = tanker.GetComponent<CarControl>();

		GameObject main = Obj("MAIN");
		CarMain carMain = main.AddComponent<CarMain>();
		main.AddComponent<ReplayManager2>();
		main.AddComponent<AudioSource>();
		CameraSettings cameraSettings = main.AddComponent<CameraSettings>();
		cameraSettings.mDistance = new float[14];
		cameraSettings.mHeight = new float[14];
		// Every vehicle gets the same camera distance of 10 and height of 3.5.
		for (int i = 0; i < 14; i++)
		{
			cameraSettings.mDistance[i] = 10f;
			cameraSettings.mHeight[i] = 3.5f;
		}

		GameObject damageObject = Obj("damageCamera");
		damageCamera damage = damageObject.AddComponent<damageCamera>();
		damage.damage = Make<Camera>("DamageCamera1").gameObject;
		damage.damage2 = Make<Camera>("DamageCamera2").gameObject;
		damage.damage3 = Make<Camera>("DamageCamera3").gameObject;
		damage.main = mainCamera.gameObject;
		damage.cameraPath_ = Make<CameraPathAnimator>("CameraPath");
		damage.cameraPath_Crash = Make<CameraPathAnimator>("CameraPathCrash");
		damage.mainScript = carMain;

		carMain.Cars = cars;
		carMain.TrafficCars = traffic;
		carMain.m_Vehicles = vehicles;
		carMain.m_MyNitroFlame = flames;
		carMain.MainCamera = cameraControl;
		carMain.damageCamera = damageObject;
		carMain.replay1Smooth = Make<Camera>("ReplayCamera1").gameObject.AddComponent<SmoothFollowC>();
		carMain.replay2Look = Make<Camera>("ReplayCamera2").gameObject.AddComponent<SmoothLookAtC>();
		carMain.replay3Look = Make<Camera>("ReplayCamera3").gameObject.AddComponent<SmoothLookAtC>();
		carMain.mComboTextMesh = new[] { comboText };
		carMain.mComboObject = comboText.transform;
		carMain.mCoinObject = Make<Text>("CoinLabel").gameObject;
		GameObject nitroButton = Make<Image>("NitroButton").gameObject;
		carMain.mNitroButton = nitroButton;
		carMain.mNitroAnim = nitroButton.AddComponent<animationPlayNitro>();
		carMain.mNitroAnim.mSprites = Assets<Sprite>("Nitro", 4);
		carMain.mNitroAnim.mOSprites = Assets<Sprite>("NitroOn", 4);
		carMain.mNitroAnim.mPlay = true;
		carMain.mFirstNitro = Obj("NitroIntro", null, false);
		carMain.GAMEOVERPANEL = Obj("GameOverPanel");
		carMain.m_CircuitOverPanel = Obj("CircuitOverPanel", null, false);
		carMain.m_MainGameUI = Obj("GameUI");
		damage.mainUI = new[] { carMain.m_MainGameUI };

		// For track 7 (Residential), circuit is 2 and the bands are 40000, 90000, 120000 and
		// 150000. Tracks 15 to 17 give circuit 5, so they use the last band row, which also
		// applies to the crash track.
		int circuit = track / 3;
		carMain.curCourse = kind > 0 ? "Training" : TrackNames[track];
		carMain.mSinglePref = kind > 0 ? "SingleTraining" : ScoreKeys[track];
		// The course number is the track index as text, except track 17, which gives "18".
		carMain.CourseNumber = track == 17 ? "18" : track.ToString();
		// This is true for the last track of each circuit (2, 5, 8, 11, 14) and for every track
		// above 14, for example 15 even though 15 % 3 is 0.
		carMain.LoadFinishCir = track % 3 == 2 || track > 14;
		// nextCircuitCourse is not clamped, so it is 18 after the bonus track, while nextCourse is
		// clamped and names Bonus again.
		carMain.nextCircuitCourse = track + 1;
		carMain.nextCourse = TrackNames[Mathf.Clamp(track + 1, 0, TrackNames.Length - 1)];
		// Exactly one of the three flags is true, giving the track's place within its circuit.
		carMain.cCourse0 = track % 3 == 0;
		carMain.cCourse1 = track % 3 == 1;
		carMain.cCourse2 = track % 3 == 2;
		int[] bands = Bands[Mathf.Clamp(circuit, 0, 5)];
		carMain.mOne = bands[0];
		carMain.mTwo = bands[1];
		carMain.mThree = bands[2];
		carMain.mFour = bands[3];
		// Training keeps track 0's bands and flags but has its own course name and score key.
		// Level 2 also builds its tutorial and links it back through mTutLevel2.
		carMain.tutLevel = kind > 0;
		carMain.mTut2 = kind == 2;
		if (kind == 2)
			carMain.mTutLevel2 = Tutorial2(carMain);
		if (kind == 1)
			Tutorial1();
		Fill(carMain, 5);

		Make<Text>("StartText").gameObject.AddComponent<StartText>();
		Make<PauseMenu>("PauseMenu").pauseObj = Obj("PausePanel", null, false);
		// Only the crash-mode track, 16, gets SetCrashStuff.
		if (track == 16)
			Make<SetCrashStuff>("CrashStuff");
	}

	static GameObject Wheel(string name, GameObject car)
	{
		GameObject wheel = Obj(name, car);
		wheel.AddComponent<WheelCollider>();
		return wheel;
	}

	/// <summary>
	/// The front wheels are created for the anti-roll bar, and WheelAlignment takes their
	/// transforms from it, so the bar's wheels must be set before. The rear wheels are used only as
	/// transforms, and m_Fell has one entry per wheel.
	/// </summary>
	static GameObject Vehicle(int index, GameObject points)
	{
		GameObject car = Collide(Obj("Vehicle" + index));
		car.AddComponent<Rigidbody>();
		car.AddComponent<ConstantForce>();
		car.AddComponent<AudioSource>();
		car.AddComponent<CarControl>();
		car.AddComponent<CarSettings>();
		car.AddComponent<CarCameras>().CameraLookAtPoint = Obj("LookAt", car).transform;
		showPoints score = car.AddComponent<showPoints>();
		score.textObject = points;
		score.parent = car;
		score.pointsClip = Asset<AudioClip>("Points");
		car.AddComponent<NitroScript>().mFlame = Obj("NitroFlame", car, false);
		CarAntiRollBar bar = car.AddComponent<CarAntiRollBar>();
		bar.AntiRoll = 9000f;
		bar.WheelL = Wheel("WheelFL", car).GetComponent<WheelCollider>();
		bar.WheelR = Wheel("WheelFR", car).GetComponent<WheelCollider>();
		WheelAlignment wheels = car.AddComponent<WheelAlignment>();
		wheels.flWheel = bar.WheelL.transform;
		wheels.frWheel = bar.WheelR.transform;
		wheels.rlWheel = Wheel("WheelRL", car).transform;
		wheels.rrWheel = Wheel("WheelRR", car).transform;
		wheels.m_Fell = new bool[4];
		wheels.mOtherWheels = new Transform[0];
		car.AddComponent<ResetPlayerPosition>();
		GameObject bumper = Collide(Obj("Bumper", car));
		bumper.transform.localPosition = new Vector3(0f, 0.5f, 2f);
		bumper.AddComponent<detachOnImpact>();
		bumper.AddComponent<TrackParent>();
		GameObject body = Collide(Obj("PlayerBody", car), "PlayerBody");
		body.AddComponent<AudioSource>();
		body.AddComponent<slowMotion>().mAudioClip = Asset<AudioClip>("Crash");
		return car;
	}

	static GameObject TrafficCar(string name, Vector3 position, GameObject points)
	{
		// Shared by the path traffic and the stopped tanker; the path cars add their steering and
		// wheels after this returns.
		GameObject car = Collide(Obj(name), "OtherTraffic");
		car.transform.position = position;
		car.AddComponent<Rigidbody>();
		car.AddComponent<AudioSource>();
		car.AddComponent<CarControl>();
		showPoints score = car.AddComponent<showPoints>();
		score.textObject = points;
		score.parent = car;
		score.pointsClip = Asset<AudioClip>("Points");
		car.AddComponent<ComboSetup>();
		return car;
	}

	/// <summary>A traffic car that follows its mover, which drives from one path point to the next.</summary>
	static CarControl Traffic(int index, GameObject points)
	{
		// Even indexes drive at x = -4 and odd ones at x = 4. Each path runs 100 units toward -z:
		// for index 1 it goes from (4, 0, 100) to (4, 0, 0).
		float lane = index % 2 == 0 ? -4f : 4f;
		GameObject start = Collide(Obj("Path" + index + "Start"), "TRAFFICP");
		start.transform.position = new Vector3(lane, 0f, 40f + 60f * index);
		GameObject end = Collide(Obj("Path" + index + "End"), "TRAFFICP");
		end.transform.position = new Vector3(lane, 0f, -60f + 60f * index);
		// This must follow both position assignments, because the start point's rotation faces the
		// end point.
		start.transform.rotation = Quaternion.LookRotation(end.transform.position - start.transform.position);

		// The mover starts on the start point with the same rotation and drives the two-point path
		// at speed 15. The car starts at the same place, and CarExternalInputRandom is given the
		// mover's transform.
		GameObject mover = Collide(Obj("Mover" + index));
		mover.transform.position = start.transform.position;
		mover.transform.rotation = start.transform.rotation;
		simpleMove move = mover.AddComponent<simpleMove>();
		move.path = new[] { start.transform, end.transform };
		move.speed = 15f;
		mover.AddComponent<ResetTrafficPosition>();
		mover.AddComponent<PathContacts>();

		GameObject car = TrafficCar("Traffic" + index, start.transform.position, points);
		car.AddComponent<simpleCar>().m_isMoving = true;
		car.AddComponent<CarExternalInputRandom>().MoveManage = mover.transform;
		// Each wheel transform is taken from its own WheelCollider object, so each collider and
		// its transform stay paired.
		WheelAlignmentTraffic wheels = car.AddComponent<WheelAlignmentTraffic>();
		wheels.flWheelCollider = Wheel("WheelFL", car).GetComponent<WheelCollider>();
		wheels.frWheelCollider = Wheel("WheelFR", car).GetComponent<WheelCollider>();
		wheels.rlWheelCollider = Wheel("WheelRL", car).GetComponent<WheelCollider>();
		wheels.rrWheelCollider = Wheel("WheelRR", car).GetComponent<WheelCollider>();
		wheels.flWheel = wheels.flWheelCollider.transform;
		wheels.frWheel = wheels.frWheelCollider.transform;
		wheels.rlWheel = wheels.rlWheelCollider.transform;
		wheels.rrWheel = wheels.rrWheelCollider.transform;
		return car.GetComponent<CarControl>();
	}

	static void Tutorial1()
	{
		TutorialLevel tutorial = Make<TutorialLevel>("Tutorial");
		// Five hint lines for level 1; Fill is called only after all the fields are set.
		tutorial.mText = new[] { "Welcome to training!", "Hold A to speed up", "Tilt to steer", "Crash into the traffic", "Go!" };
		tutorial.mGo = Make<Text>("TutorialGo");
		tutorial.mGas = Obj("GasHint", null, false);
		tutorial.mSteer = Obj("SteerHint", null, false);
		tutorial.mTutView = new[] { Obj("TutorialView") };
		Fill(tutorial, 1);
	}

	static TutorialLevel2 Tutorial2(CarMain carMain)
	{
		TutorialLevel2 tutorial = Make<TutorialLevel2>("Tutorial");
		tutorial.mText = new[] { "Training two", "Nitro gives a boost", "Hit the tanker", "Chain a combo", "Earn coins", "Go!" };
		tutorial.mGo = Make<Text>("TutorialGo");
		tutorial.mNitro = Obj("NitroHint", null, false);
		tutorial.mNitroTell = Obj("NitroTell", null, false);
		tutorial.mComboTell = Obj("ComboTell", null, false);
		tutorial.mTutView = new[] { Obj("TutorialView") };
		tutorial.mCMain = carMain;
		Fill(tutorial, 1);
		// The NitroGo marker at z = 30 lies ahead of the tanker at z = 80 and refers back to this
		// tutorial.
		GameObject nitroGo = Collide(Obj("NitroGo"));
		nitroGo.transform.position = new Vector3(0f, 0f, 30f);
		nitroGo.AddComponent<NitroGo>().mTutLevel2 = tutorial;
		return tutorial;
	}

	static void CircuitFinish()
	{
		// The finish scene holds only a SingleRaceComplete with a Fill count of 0.
		Fill(Make<SingleRaceComplete>("RaceComplete"), 0);
	}
}
