/*
 * Runs the game's front-end menu. It switches between the main, single-track, circuit, tournament
 * and vehicle screens, tracks which car and track are on show, unlocks cars and tracks through
 * coins or owned cups, and passes the player's choice to a race scene through PlayerPrefs. Start
 * opens the save file into the static saveFile, which holds the coin balance; unlock flags, cup
 * ownership, nitro and best scores live in PlayerPrefs. Each Load method shows one group of UI
 * objects, hides the others, picks a camera and writes the "Circuit" key, which BackButton and
 * LoadScene read later to learn where the player came from. Update redraws labels and lock
 * overlays every frame from index and trackIndex. The static mScreenVal keeps its value when the
 * scene loads again and decides which screen Start reopens.
 */
using UnityEngine;
using System.Collections;
using System.IO;
using UnityEngine.UI;
using UnityEngine.SocialPlatforms;
using UnityEngine.SocialPlatforms.GameCenter;

using KVF;


public class MenuMain : MonoBehaviour 
{
	/// <summary>
	/// mainUI, trackUI and carUI each hold the objects of one screen. Every Load method sets a
	/// whole group active or inactive in one loop, so an object placed in two groups ends in
	/// whatever state the later loop gives it.
	/// </summary>
	public GameObject[] mainUI;
	public GameObject[] trackUI;
	public GameObject[] carUI;
	public GameObject tournamentUI;
	public GameObject m_Circuit;
	public GameObject mCarNext;
	public GameObject mCarNextT;

	/// <summary>
	/// Read only for its m_CircuitLocked flags, which LoadFromCircuit indexes with circuitSel 0 to
	/// 4 to decide whether a circuit may be entered.
	/// </summary>
	public SelectIndexTrack m_CircuitIndex;
	
	/// <summary>
	/// Index of the vehicle on show. Update reads vehicleNames, vehicleStats, vehicleLock and
	/// vehicleAmt at this index every frame, and LoadScene and LoadTournament store it as
	/// SelectedVehicle. Start resets it to 0.
	/// </summary>
	public int index;
	/// <summary>
	/// Update overwrites this every frame with the current vehicle's label text, so the inspector
	/// default lasts only until the first frame.
	/// </summary>
	public string myVehicle = "Pickup";
	public string[] vehicleNames;
	
	public Sprite[] vehicleStats;
	public GameObject[] vehicleModel;
	
	public bool isRotating;
	bool isLeft;
	
	public Text carText;
	public Image carStat;

	private float degrees;

	//Tracks
	public string myTrack = "Los Angeles";

	public string[] trackNames;

	public Sprite[] trackPreview;
	public Image m_trackPreview;

	public Text trackText;
	/// <summary>
	/// Zero-based index of the track on show. TrackLeftArrow counts it up and wraps at
	/// trackNames.Length, TrackRightArrow counts it down and wraps from 0 to 15. Update, BuyTrack,
	/// LoadCar and LoadScene all read it.
	/// </summary>
	public int trackIndex;
	
	public GameObject lockedImage;
	public GameObject carLockAmtText;
	
	/// <summary>
	/// vehicleLock holds true for a locked car. Start fills it from the CarN keys in standard mode,
	/// or from cup ownership in premium mode. vehicleAmt holds the coin price with the same
	/// indexing, and BuyVehicle and the car-screen price label read it.
	/// </summary>
	public bool[] vehicleLock;
	public int[] vehicleAmt;
	/// <summary>
	/// trackLock holds true for a locked track, and trackAmt holds the matching coin price. The cup
	/// blocks in Start and LoadMain write indices 0 to 16, so the array needs at least 17 entries.
	/// CheckBoughtTracks walks its full length.
	/// </summary>
	public bool[] trackLock;
	public int[] trackAmt;
	
	
	

	

	
	//Locks
	private bool isInTrack, isInCar;
	
	
	//Money
	public Text coinAmt;
	/// <summary>
	/// Divisor for the progress slider. The sum of every single and circuit best score is measured
	/// against it, so a total of 1,840,000 points reads as 100 percent.
	/// </summary>
	private float mCompleteGame = 1840000;
	public int myCoins = 500;
	/// <summary>
	/// buyTrack is the purchase button that Update shows for a locked track. buyCar carries the
	/// animation component and the Image that DoUnlockCarAnim uses when a car is bought.
	/// </summary>
	public GameObject buyTrack, buyCar;
	
	//Nitro
	[SerializeField]
	private int myNitro;
	
	//Cameras
	public GameObject m_MainCam;
	public GameObject m_CarCam;
	
	//Audio
	public AudioSource m_Source;
	public AudioClip m_BtnClip;
	public AudioClip m_BtnError;

	/// <summary>
	/// Copied from m_CircuitScript.m_curSel every frame in Update. LoadFromCircuit, LoadTournament
	/// and LoadScene branch on it, so it always reflects the last frame's circuit selection.
	/// </summary>
	public int circuitSel;
	public SelectIndexTrack m_CircuitScript;

	public string[] m_Special;
	/// <summary>
	/// Every screen change calls StartFade on this after the objects are switched, and
	/// LoadFromCircuit calls it even when a locked circuit is refused.
	/// </summary>
	public FadeOut2 m_fade;

	//Unlock menu
	public GameObject m_TrackLockImage;
	public Text mSingleBest;
	/// <summary>
	/// Best single-race scores by track, loaded from sixteen SingleXxx keys into indices 0 to 15.
	/// Update and GetStarLevel index this array with trackIndex, so its length must cover every
	/// track index reachable with the arrows.
	/// </summary>
	public int[] mScoresSingle;
	/// <summary>
	/// Update shows the entry at trackIndex in mUnlockedText every frame. This class only reads it
	/// and never writes it.
	/// </summary>
	public int[] mUnlockedValue;
	public Text mUnlockedText;

	//ManageScores
	public ManagerScores mTScore;

	//Check Purchase
	string path = "/saveData.kvf";


	/// <summary>
	/// Copy of the PlayerPrefs "Tutorial" value read in Start. A 0 or a missing key shows
	/// mTutorialObject, and this class never writes that key.
	/// </summary>
	private int mFirstGame;

	//Messaging Stuff
	public GameObject mNoUnlock;
	public GameObject mLoginNotif;
	public GameObject mLoginNotifcationStart;
	public GameObject mLoginPanel;
	public ManagerAccounts mAccounts;

	//Track Stuff
	public GameObject mUnlockTrackCircuit;
	/// <summary>
	/// Enabled by LoadCircuit and disabled by LoadMain, so this component is switched on and off
	/// together with the circuit screen.
	/// </summary>
	public SelectIndexTrack mCircuitIndex;
	public GameObject[] mButtons;

	//Tut
	public GameObject mTutorialObject;

	//Mod Stuff
	public DoUIAnimations mAnimationStuff;

	//Show Stats
	[SerializeField]
	private float mTotalScore;
	[SerializeField]
	private float mPercentComplete;


	//Percent Stuff
	public Slider mProgressSlider;



	//Circuit Stuff
	public int[] m_ScoresCc;

	//Star Sprite Stuff
	public Sprite[] mStarSprite2;
	/// <summary>
	/// Image whose sprite GetStarLevel sets from mStarSprite2. That array needs at least five
	/// sprites, because the highest band uses index 4.
	/// </summary>
	public Image mStarSingleSprite;

	//Lock Sprite Stuff
	public Sprite mLockSpriteImage;


	//KVF
	//Save/Load game stuff
	public static KVFFile saveFile;
	/// <summary>
	/// Full path of the save file, set once in Start from persistentDataPath and path.
	/// </summary>
	string actPath = null;

	/// <summary>
	/// mCoin2 is the working coin balance. Every purchase writes it back with
	/// saveFile.SetInt("Coins"). LoadMain and RefreshCoins reload it from the file, and Update
	/// shows it in coinAmt every frame.
	/// </summary>
	[SerializeField]
	private int mCoin2 = 0;

	//anti crash

	[SerializeField]
	private int circuitdid = 0;
	[SerializeField]
	private int crashdid = 0;


	/// <summary>
	/// Vehicle index that BuyVehicle charges for. BuyCarValue copies index into it first, so a call
	/// to BuyVehicle on its own reuses whatever value was set last.
	/// </summary>
	private int mVehicleUnlockValue;

	/// <summary>
	/// Static copy of index, refreshed in every Update, so other scripts can read the chosen car
	/// without holding a reference to this menu.
	/// </summary>
	public static int mySelection = 0;

	/// <summary>
	/// Static, so it keeps its value when the menu scene loads again. LoadCrash sets 0, LoadTrack
	/// 1, LoadCircuit 2 and LoadTournamentUI 3. Start reopens main for 0, track for 1 and circuit
	/// for 2.
	/// </summary>
	public static int mScreenVal;

	/// <summary>
	/// Horizontal scrolling is switched off by SetLockSlider when a car purchase starts, and
	/// switched back on by SetLockSliderOnCo one second after the unlock animation ends.
	/// </summary>
	public ScrollRect mCarScroll;

	[SerializeField]
	private float mCirTot;

	public static int mTourneCourse_0 = 0;
	public static int mTourneCourse_1 = 0;
	public static int mTourneCourse_2 = 0;
	public static int mTotalTournamentScore = 0;

	public static int mTournamentCircuit = 0;

	public GameObject mInfoLog;
	public GameObject mStoreButton;
	public GameObject mCoinShow;

	/// <summary>
	/// Start hides the car-price text and the unlock button in premium mode, where cars come from
	/// cups rather than coins.
	/// </summary>
	public GameObject mCarUnlockCoins;
	public GameObject mCarUnlockBtn;

	public Text mWinToText;

	/// <summary>
	/// LoadMain shows exactly one of these two objects, mPremMain when mPREMIUM is set and mRegMain
	/// otherwise.
	/// </summary>
	public GameObject mPremMain;
	public GameObject mRegMain;
	/// <summary>
	/// Static copy of mPremiumBool, set on every Awake, before any Start reads it.
	/// </summary>
	public static bool mPREMIUM;
	public bool mPremiumBool;


	
	void Awake()
	{
		if(mPremiumBool == true)
		{
			mPREMIUM = true;
		}
		else if(mPremiumBool == false)
		{
			mPREMIUM = false;
		}
	}

	/// <summary>
	/// The order of steps matters. The save file must be open before the coin read and before any
	/// screen method, because LoadMain reads saveFile too. The screen call comes before index and
	/// trackIndex are reset, and the lock arrays are rebuilt only after that, so the screen is
	/// first drawn with inspector lock values until Update runs.
	/// </summary>
	void Start()
	{
		// Builds the save path by plain string concatenation; this works because path begins with
		// a slash.
		string savePath = Application.persistentDataPath + path;
		actPath = savePath;

		// Loads an existing file. Otherwise it creates an empty KVFFile and serializes it to the
		// path at once, so the file exists from the first run on.
		if(File.Exists(savePath))
		{
			saveFile = new KVFFile(savePath);
			print ("Already there");
		}
		else
		{
			saveFile = new KVFFile();
			saveFile.Serialize(savePath, true);
			print ("Creating new");
		}		

		// From here on saveFile is told to auto-serialize to savePath. Later code only calls
		// SetInt on it and never calls an explicit save.
		saveFile.SetAutoSerialize(true, savePath);


		//Coin ref
		// A new player's 500 starting coins are stored at once, so every later read finds them.
		mCoin2 = saveFile.GetInt ("Coins", 500);
		saveFile.SetInt ("Coins", mCoin2);
		// The label is set here, but Update rewrites it from mCoin2 every frame anyway.
		coinAmt.text = mCoin2.ToString ();
		//MANAGE GAMES AND TUTORIAL
		mFirstGame = PlayerPrefs.GetInt("Tutorial", 0);

		if(mFirstGame == 0)
		{
			mTutorialObject.SetActive(true);
		}
		else
		{
			print ("Not the tutorial");
		}


		//Screens
		if(mScreenVal == 0)
		{
			LoadMain();
		}
		else if(mScreenVal == 1)
		{
			LoadTrack();
		}
		else if(mScreenVal == 2)
		{
			LoadCircuit();
		}
		
		// timeScale is forced to 1 whatever the previous scene left, and the car and track
		// selections restart at 0 after the screen method has run.
		Time.timeScale = 1;
		index = 0;
		trackIndex = 0;
		
		lockedImage.SetActive(false);
		
		
		
		
		
		//Cameras on start
		m_MainCam.SetActive (true);
		m_CarCam.SetActive (false);
		
		
		
		////MANAGE CURRENCY
		if(mPREMIUM)
		{
			mStoreButton.SetActive(false);
			mCoinShow.SetActive(false);
			coinAmt.enabled = false;
			carLockAmtText.GetComponent<Text>().enabled = false;
			mCarUnlockCoins.GetComponent<Text>().enabled = false;
			mCarUnlockBtn.SetActive(false);
		}


		//Cup Stuff
		int cup1 = PlayerPrefs.GetInt ("Cup1", 0);
		int cup2 = PlayerPrefs.GetInt ("Cup2", 0);
		int cup3 = PlayerPrefs.GetInt ("Cup3", 0);
		int cup4 = PlayerPrefs.GetInt ("Cup4", 0);
		int cup5 = PlayerPrefs.GetInt ("Cup5", 0);
		int cup6 = PlayerPrefs.GetInt ("Cup6", 0);

		////CheckVehicles
		if(mPREMIUM == false)
		{

			if(PlayerPrefs.HasKey("Car1") == false) 
			{
				PlayerPrefs.SetInt ("Car1", 0);
			}
			else if(PlayerPrefs.GetInt("Car1") == 1)
			{
				vehicleLock[1] = false;
			}
			if(PlayerPrefs.HasKey("Car2") == false) 
			{
				PlayerPrefs.SetInt ("Car2", 0);
			}
			else if(PlayerPrefs.GetInt("Car2") == 1)
			{
				vehicleLock[2] = false;
			}
			if(PlayerPrefs.HasKey("Car3") == false) 
			{
				PlayerPrefs.SetInt ("Car3", 0);
			}
			else if(PlayerPrefs.GetInt("Car3") == 1)
			{
				vehicleLock[3] = false;
			}
			if(PlayerPrefs.HasKey("Car4") == false) 
			{
				PlayerPrefs.SetInt ("Car4", 0);
			}
			else if(PlayerPrefs.GetInt("Car4") == 1)
			{
				vehicleLock[4] = false;
			}
			if(PlayerPrefs.HasKey("Car5") == false) 
			{
				PlayerPrefs.SetInt ("Car5", 0);
			}
			else if(PlayerPrefs.GetInt("Car5") == 1)
			{
				vehicleLock[5] = false;
			}
			if(PlayerPrefs.HasKey("Car6") == false) 
			{
				PlayerPrefs.SetInt ("Car6", 0);
			}
			else if(PlayerPrefs.GetInt("Car6") == 1)
			{
				vehicleLock[6] = false;
			}
			if(PlayerPrefs.HasKey("Car7") == false) 
			{
				PlayerPrefs.SetInt ("Car7", 0);
			}
			else if(PlayerPrefs.GetInt("Car7") == 1)
			{
				vehicleLock[7] = false;
			}
			if(PlayerPrefs.HasKey("Car8") == false) 
			{
				PlayerPrefs.SetInt ("Car8", 0);
			}
			else if(PlayerPrefs.GetInt("Car8") == 1)
			{
				vehicleLock[8] = false;
			}
			if(PlayerPrefs.HasKey("Car9") == false) 
			{
				PlayerPrefs.SetInt ("Car9", 0);
			}
			else if(PlayerPrefs.GetInt("Car9") == 1)
			{
				vehicleLock[9] = false;
			}
			if(PlayerPrefs.HasKey("Car10") == false) 
			{
				PlayerPrefs.SetInt ("Car10", 0);
			}
			else if(PlayerPrefs.GetInt("Car10") == 1)
			{
				vehicleLock[10] = false;
			}
			if(PlayerPrefs.HasKey("Car11") == false) 
			{
				PlayerPrefs.SetInt ("Car11", 0);
			}
			else if(PlayerPrefs.GetInt("Car11") == 1)
			{
				vehicleLock[11] = false;
			}
			if(PlayerPrefs.HasKey("Car12") == false) 
			{
				PlayerPrefs.SetInt ("Car12", 0);
			}
			else if(PlayerPrefs.GetInt("Car12") == 1)
			{
				vehicleLock[12] = false;
			}
			if(PlayerPrefs.HasKey("Car13") == false) 
			{
				PlayerPrefs.SetInt ("Car13", 0);
			}
			else if(PlayerPrefs.GetInt("Car13") == 1)
			{
				vehicleLock[13] = false;
			}
		}

		else if(mPREMIUM == true)
		{
			
			////CHeck Cups for purchase
			
			//CUP1_PURCHASE
			if(cup1 == 0)
			{
				vehicleLock [0] = false;
				vehicleLock [4] = true;
				vehicleLock [8] = true;
			}
			else if(cup1 == 1)
			{
				vehicleLock [0] = false;
				vehicleLock [4] = false;
				vehicleLock [8] = false;
			}
			//CUP2_PURCHASE
			if(cup2 == 0)
			{
				
				vehicleLock [10] = true;
				vehicleLock [6] = true;
				vehicleLock [7] = true;
			}
			else if(cup2 == 1)
			{
				vehicleLock [10] = false;
				vehicleLock [6] = false;
				vehicleLock [7] = false;
			}
			//CUP3_PURCHASE
			if(cup3 == 0)
			{
				vehicleLock [5] = true;
				vehicleLock [9] = true;
				vehicleLock [1] = true;
			}
			else if(cup3 == 1)
			{
				vehicleLock [5] = false;
				vehicleLock [9] = false;
				vehicleLock [1] = false;
			}
			//CUP4_PURCHASE
			if(cup4 == 0)
			{
				vehicleLock [2] = true;
				vehicleLock [3] = true;
				vehicleLock [11] = true;
			}
			else if(cup4 == 1)
			{
				vehicleLock [2] = false;
				vehicleLock [3] = false;
				vehicleLock [11] = false;
			}
			//CUP5_PURCHASE
			if(cup5 == 0)
			{
				vehicleLock [12] = true;
				vehicleLock [13] = true;
			}
			else if(cup5 == 1)
			{
				vehicleLock [12] = false;
				vehicleLock [13] = false;
			}
		}
		
		
		//Check Tracks
		
		//CUP1_PURCHASE
		if(cup1 == 0)
		{
			// Tracks follow cups in both modes: Cup1 covers 0–2, Cup2 3–5, Cup3 6–8, Cup4 9–11 and
			// Cup5 12–16. A track bought with coins is then unlocked by its TrackN key.
			trackLock [0] = true;
			trackLock [1] = true;
			trackLock [2] = true;
		}
		else if(cup1 == 1)
		{
			trackLock [0] = false;
			trackLock [1] = false;
			trackLock [2] = false;
		}
		//CUP2_PURCHASE
		if(cup2 == 0)
		{
			trackLock [3] = true;
			trackLock [4] = true;
			trackLock [5] = true;
		}
		else if(cup2 == 1)
		{
			trackLock [3] = false;
			trackLock [4] = false;
			trackLock [5] = false;
		}
		//CUP3_PURCHASE
		if(cup3 == 0)
		{
			trackLock [6] = true;
			trackLock [7] = true;
			trackLock [8] = true;
		}
		else if(cup3 == 1)
		{
			trackLock [6] = false;
			trackLock [7] = false;
			trackLock [8] = false;
		}
		//CUP4_PURCHASE
		if(cup4 == 0)
		{
			trackLock [9] = true;
			trackLock [10] = true;
			trackLock [11] = true;
		}
		else if(cup4 == 1)
		{
			trackLock [9] = false;
			trackLock [10] = false;
			trackLock [11] = false;
		}
		//CUP5_PURCHASE
		if(cup5 == 0)
		{
			trackLock [12] = true;
			trackLock [13] = true;
			trackLock [14] = true;
			trackLock [15] = true;
			trackLock [16] = true;
		}
		else if(cup5 == 1)
		{
			trackLock [12] = false;
			trackLock [13] = false;
			trackLock [14] = false;
			trackLock [15] = false;
			trackLock [16] = false;
		}
		// This has to follow the cup blocks. If it ran before them, a cup still at 0 would lock a
		// track again that was bought with coins.
		CheckBoughtTracks();


		// A new player gets 3 nitros, which are written at once. Later runs read the stored count;
		// this class only prints the value.
		if(PlayerPrefs.HasKey("Nitro") == false)
		{
			myNitro = 3;
			PlayerPrefs.SetInt("Nitro", 3);
		}
		else
		{
			myNitro = PlayerPrefs.GetInt("Nitro");
		}
		
		print ("You have " + myNitro + " nitros!");
		
		
		////Single Scores
		mScoresSingle[0] = PlayerPrefs.GetInt ("SingleLA", 0);
		mScoresSingle[1] = PlayerPrefs.GetInt ("SingleRally", 0);
		mScoresSingle[2] = PlayerPrefs.GetInt ("SingleDesert", 0);
		mScoresSingle[3] = PlayerPrefs.GetInt ("SingleForest", 0);
		mScoresSingle[4] = PlayerPrefs.GetInt ("SingleWinter", 0);
		mScoresSingle[5] = PlayerPrefs.GetInt ("SingleAirport", 0);
		mScoresSingle[6] = PlayerPrefs.GetInt ("SingleHighway", 0);
		mScoresSingle[7] = PlayerPrefs.GetInt ("SingleRes", 0);
		mScoresSingle[8] = PlayerPrefs.GetInt ("SingleLANight", 0);
		mScoresSingle[9] = PlayerPrefs.GetInt ("SingleRallyNight", 0);
		mScoresSingle[10] = PlayerPrefs.GetInt ("SingleDesertNight", 0);
		mScoresSingle[11] = PlayerPrefs.GetInt ("SingleForestNight", 0);
		mScoresSingle[12] = PlayerPrefs.GetInt ("SingleWinterNight", 0);
		mScoresSingle[13] = PlayerPrefs.GetInt ("SingleAirportNight", 0);
		mScoresSingle[14] = PlayerPrefs.GetInt ("SingleHighwayNight", 0);
		mScoresSingle[15] = PlayerPrefs.GetInt ("SingleResNight", 0);


		//Circuit Scores//
		m_ScoresCc[0] = PlayerPrefs.GetInt ("0", 0);
		m_ScoresCc[1] = PlayerPrefs.GetInt ("1", 0);
		m_ScoresCc[2] = PlayerPrefs.GetInt ("2", 0);
		m_ScoresCc[3] = PlayerPrefs.GetInt ("3", 0);
		m_ScoresCc[4] = PlayerPrefs.GetInt ("4", 0);
		m_ScoresCc[5] = PlayerPrefs.GetInt ("5", 0);
		m_ScoresCc[6] = PlayerPrefs.GetInt ("6", 0);
		m_ScoresCc[7] = PlayerPrefs.GetInt ("7", 0);
		m_ScoresCc[8] = PlayerPrefs.GetInt ("8", 0);
		m_ScoresCc[9] = PlayerPrefs.GetInt ("9", 0);
		m_ScoresCc[10] = PlayerPrefs.GetInt ("10", 0);
		m_ScoresCc[11] = PlayerPrefs.GetInt ("11", 0);
		m_ScoresCc[12] = PlayerPrefs.GetInt ("12", 0);
		m_ScoresCc[13] = PlayerPrefs.GetInt ("13", 0);
		m_ScoresCc[14] = PlayerPrefs.GetInt ("14", 0);
		m_ScoresCc[15] = PlayerPrefs.GetInt ("18", 0);
		m_ScoresCc[16] = PlayerPrefs.GetInt ("19", 0);


		// Writes the CarN and Nitro keys created above to disk, so they exist on the next launch
		// even if the app is closed at once.
		PlayerPrefs.Save ();

	}

	/// <summary>
	/// Rereads every best score so the slider includes races finished since Start, adds up both
	/// arrays and scales the total by mCompleteGame. Example: single scores totalling 100,000 and
	/// circuit scores totalling 84,000 give 184,000 / 1,840,000 × 100 = 10, so the slider is set to
	/// 10.
	/// </summary>
	void DoCompletePercent()
	{
		//Circuit Scores//
		m_ScoresCc[0] = PlayerPrefs.GetInt ("0", 0);
		m_ScoresCc[1] = PlayerPrefs.GetInt ("1", 0);
		m_ScoresCc[2] = PlayerPrefs.GetInt ("2", 0);
		m_ScoresCc[3] = PlayerPrefs.GetInt ("3", 0);
		m_ScoresCc[4] = PlayerPrefs.GetInt ("4", 0);
		m_ScoresCc[5] = PlayerPrefs.GetInt ("5", 0);
		m_ScoresCc[6] = PlayerPrefs.GetInt ("6", 0);
		m_ScoresCc[7] = PlayerPrefs.GetInt ("7", 0);
		m_ScoresCc[8] = PlayerPrefs.GetInt ("8", 0);
		m_ScoresCc[9] = PlayerPrefs.GetInt ("9", 0);
		m_ScoresCc[10] = PlayerPrefs.GetInt ("10", 0);
		m_ScoresCc[11] = PlayerPrefs.GetInt ("11", 0);
		m_ScoresCc[12] = PlayerPrefs.GetInt ("12", 0);
		m_ScoresCc[13] = PlayerPrefs.GetInt ("13", 0);
		m_ScoresCc[14] = PlayerPrefs.GetInt ("14", 0);
		m_ScoresCc[15] = PlayerPrefs.GetInt ("18", 0);
		m_ScoresCc[16] = PlayerPrefs.GetInt ("19", 0);

		////Single Scores
		mScoresSingle[0] = PlayerPrefs.GetInt ("SingleLA", 0);
		mScoresSingle[1] = PlayerPrefs.GetInt ("SingleRally", 0);
		mScoresSingle[2] = PlayerPrefs.GetInt ("SingleDesert", 0);
		mScoresSingle[3] = PlayerPrefs.GetInt ("SingleForest", 0);
		mScoresSingle[4] = PlayerPrefs.GetInt ("SingleWinter", 0);
		mScoresSingle[5] = PlayerPrefs.GetInt ("SingleAirport", 0);
		mScoresSingle[6] = PlayerPrefs.GetInt ("SingleHighway", 0);
		mScoresSingle[7] = PlayerPrefs.GetInt ("SingleRes", 0);
		mScoresSingle[8] = PlayerPrefs.GetInt ("SingleLANight", 0);
		mScoresSingle[9] = PlayerPrefs.GetInt ("SingleRallyNight", 0);
		mScoresSingle[10] = PlayerPrefs.GetInt ("SingleDesertNight", 0);
		mScoresSingle[11] = PlayerPrefs.GetInt ("SingleForestNight", 0);
		mScoresSingle[12] = PlayerPrefs.GetInt ("SingleWinterNight", 0);
		mScoresSingle[13] = PlayerPrefs.GetInt ("SingleAirportNight", 0);
		mScoresSingle[14] = PlayerPrefs.GetInt ("SingleHighwayNight", 0);
		mScoresSingle[15] = PlayerPrefs.GetInt ("SingleResNight", 0);

		mTotalScore = 0;
		mCirTot = 0;

		// Both loops add up the whole array. Entries beyond the ones reloaded above still count
		// with whatever values they already hold.
		for(int i = 0; i < mScoresSingle.Length; i++)
		{
			mTotalScore += mScoresSingle[i];
		}

		for(int i = 0; i < m_ScoresCc.Length; i++)
		{
			mCirTot += m_ScoresCc[i];
		}

		// mTotalScore and mCirTot are floats, so the division keeps its fraction. A slider whose
		// maximum is 100 shows a full bar at complete progress.
		mPercentComplete = (mTotalScore + mCirTot) / mCompleteGame * 100;

		mProgressSlider.value = mPercentComplete;
	}

	
	/// <summary>
	/// Leaves the menu for the IAP2 scene. The button sound and hiding m_Circuit come after the
	/// load request.
	/// </summary>
	public void LoadIAPMenu()
	{
		Application.LoadLevel ("IAP2");
		m_Source.PlayOneShot(m_BtnClip);
		m_Circuit.SetActive(false);

	}

	/// <summary>
	/// Sets up a crash run and jumps straight to the car screen. SelectedTrack 18 and PlayTourn 1
	/// are written, PlayCrash 0 marks this route, and Circuit 2 makes BackButton return to the main
	/// screen. mScreenVal 0 makes a scene reload open main.
	/// </summary>
	public void LoadCrash()
	{
		m_Source.PlayOneShot(m_BtnClip);

		mScreenVal = 0;
		isInTrack = false;
		isInCar = true;
		
		PlayerPrefs.SetInt("SelectedTrack", 18);
		
		PlayerPrefs.SetInt("Circuit", 2);
		
		PlayerPrefs.SetInt("PlayCrash", 0);
		
		PlayerPrefs.SetInt("PlayTourn", 1);
		
		
		// The car camera replaces the menu camera on every path into the car screen, and each Load
		// method for a menu screen switches them back.
		m_MainCam.SetActive(false);
		m_CarCam.SetActive(true);
		
		foreach (GameObject h in carUI)
		{
			h.SetActive(true);
		}
		foreach (GameObject aa in mainUI)
		{
			aa.SetActive(false);
		}
		foreach (GameObject ll in trackUI)
		{
			ll.SetActive(false);
		}
		
		// Shows the standard next button, not the tournament one, so this run goes on through
		// LoadScene instead of the tournament route.
		mCarNext.SetActive(true);
		mCarNextT.SetActive(false);
		
		tournamentUI.SetActive(false);
		m_Circuit.SetActive(false);
		
		m_fade.StartFade();
		PlayerPrefs.Save();
	}

	/// <summary>
	/// Plays the click and opens the platform leaderboard view through Unity's Social API.
	/// </summary>
	public void LoadIOSCenter()
	{
		m_Source.PlayOneShot(m_BtnClip);
		Social.ShowLeaderboardUI ();
	}

	/// <summary>
	/// Track-selection screen. Circuit 1 tells BackButton and LoadScene that the player is picking
	/// a single track, and isInTrack turns on the per-frame lock overlay and star logic in Update.
	/// </summary>
	public void LoadTrack()
	{
		m_Source.PlayOneShot(m_BtnClip);
		lockedImage.SetActive(false);
		mScreenVal = 1;

		isInTrack = true;
		isInCar = false;
		
		PlayerPrefs.SetInt("Circuit", 1);
		
		PlayerPrefs.SetInt("PlayCrash", 1);
		
		m_MainCam.SetActive(true);
		m_CarCam.SetActive(false);
		
		foreach (GameObject track in trackUI) 
		{
			track.SetActive(true);
		}
		foreach (GameObject main in mainUI) 
		{
			main.SetActive(false);
		}
		foreach (GameObject h in carUI)
		{
			h.SetActive(false);
		}
		
		tournamentUI.SetActive (false);
		
		// The circuit panel and both next buttons are hidden, so only the track group stays
		// visible after the loops above.
		m_Circuit.SetActive (false);

		mCarNext.SetActive (false);
		mCarNextT.SetActive (false);
		
		m_fade.StartFade ();
		PlayerPrefs.Save();
	}

	/// <summary>
	/// Opens the login panel and hides every screen group and vehicle model. mScreenVal is left
	/// unchanged, so a scene reload reopens whatever screen was set last.
	/// </summary>
	public void LoadTournamentLogin()
	{
		m_Source.PlayOneShot(m_BtnClip);

		isInTrack = false;
		isInCar = false;
		
		// The same PlayTourn, Circuit and PlayCrash values as LoadTournamentUI, so once logged in,
		// BackButton from the car screen leads to the tournament screen.
		PlayerPrefs.SetInt("PlayTourn", 0);
		PlayerPrefs.SetInt("Circuit", 3);
		
		PlayerPrefs.SetInt("PlayCrash", 1);
		mInfoLog.SetActive(false);


		m_TrackLockImage.SetActive(false);
		
		foreach(GameObject m in vehicleModel)
		{
			m.SetActive(false);
		}
		
		m_MainCam.SetActive(true);
		m_CarCam.SetActive(false);
		
		foreach (GameObject main in mainUI) 
		{
			main.SetActive(false);
		}
		foreach (GameObject h in carUI)
		{
			h.SetActive(false);
		}
		foreach (GameObject ba in trackUI)
		{
			ba.SetActive(false);
		}
		
		// Sets pressedLog on the account manager before the login panel is activated.
		mAccounts.pressedLog = true; 
		m_Circuit.SetActive (false);
		
		tournamentUI.SetActive (false);
		mLoginPanel.SetActive(true);
		
		m_fade.StartFade ();
		PlayerPrefs.Save();
		
	}

	/// <summary>
	/// Tournament screen. The setup matches LoadTournamentLogin, except that this sets mScreenVal
	/// to 3, shows tournamentUI and hides the login panel.
	/// </summary>
	public void LoadTournamentUI()
	{
		m_Source.PlayOneShot(m_BtnClip);
		mScreenVal = 3;

		isInTrack = false;
		isInCar = false;
		
		PlayerPrefs.SetInt("PlayTourn", 0);
		PlayerPrefs.SetInt("Circuit", 3);
		
		PlayerPrefs.SetInt("PlayCrash", 1);


		m_TrackLockImage.SetActive(false);

		foreach(GameObject m in vehicleModel)
		{
			m.SetActive(false);
		}

		m_MainCam.SetActive(true);
		m_CarCam.SetActive(false);
		
		foreach (GameObject main in mainUI) 
		{
			main.SetActive(false);
		}
		foreach (GameObject h in carUI)
		{
			h.SetActive(false);
		}
		foreach (GameObject ba in trackUI)
		{
			ba.SetActive(false);
		}

		m_Circuit.SetActive (false);

		tournamentUI.SetActive (true);
		mLoginPanel.SetActive(false);
		
		m_fade.StartFade ();
		PlayerPrefs.Save();

	}
	
	/// <summary>
	/// Writes Circuit 1, but LoadCircuit then writes Circuit 0, so 0 is the value that remains.
	/// </summary>
	void LoadACircuit()
	{
		PlayerPrefs.SetInt("Circuit", 1);
		
		LoadCircuit();
	}
	
	/// <summary>
	/// Circuit screen. Unlike the other screens it also hides the tutorial object and enables
	/// mCircuitIndex. Circuit 0 makes BackButton return here, and it makes LoadScene choose the
	/// track from circuitSel.
	/// </summary>
	public void LoadCircuit()
	{
		mTutorialObject.SetActive(false);
		m_Source.PlayOneShot(m_BtnClip);
		mScreenVal = 2;
		
		
		
		isInTrack = false;
		isInCar = false;
		
		m_TrackLockImage.SetActive(false);
		mUnlockTrackCircuit.SetActive(false);
		mCircuitIndex.enabled = true;
		
		PlayerPrefs.SetInt("Circuit", 0);

		PlayerPrefs.SetInt("PlayCrash", 1);

		PlayerPrefs.SetInt("PlayTourn", 1);


		m_MainCam.SetActive (true);
		m_CarCam.SetActive (false);
		
		tournamentUI.SetActive (false);
		
		foreach (GameObject track in trackUI) 
		{
			track.SetActive(false);
		}
		foreach (GameObject main in mainUI) 
		{
			main.SetActive(false);
		}
		foreach (GameObject h in carUI)
		{
			h.SetActive (false);
		}
		
		m_Circuit.SetActive (true);
		
		m_fade.StartFade ();
		PlayerPrefs.Save ();

		print ("Loaded Circuit");
	}
	
	/// <summary>
	/// Activates only the model at index after hiding all of them, so index must be a valid
	/// position in vehicleModel.
	/// </summary>
	public void CarShow()
	{
		
		foreach(GameObject m in vehicleModel)
		{
			m.SetActive(false);
		}
		
		vehicleModel[index].SetActive(true);
	}
	
	/// <summary>
	/// Main screen. It rereads coins from saveFile and every best score through DoCompletePercent,
	/// rebuilds track locks from cups so unlocks earned elsewhere show up, hides all vehicle
	/// models, shows the premium or regular panel and starts the menu animation.
	/// </summary>
	public void LoadMain()
	{
		m_Source.PlayOneShot(m_BtnClip);
		mCarNextT.SetActive(false);
		mCarNext.SetActive(false);

		// The default 0 is never used on the Start path, because Start always stores the Coins key
		// before it calls LoadMain.
		mCoin2 = saveFile.GetInt ("Coins", 0);

		/////Cup1 right here
		int cup1 = PlayerPrefs.GetInt ("Cup1");
		int cup2 = PlayerPrefs.GetInt ("Cup2");
		int cup3 = PlayerPrefs.GetInt ("Cup3");
		int cup4 = PlayerPrefs.GetInt ("Cup4");
		int cup5 = PlayerPrefs.GetInt ("Cup5");
		int cup6 = PlayerPrefs.GetInt ("Cup6");
		lockedImage.SetActive(false);


		DoCompletePercent();

		coinAmt.text = mCoin2.ToString();
		mUnlockTrackCircuit.SetActive(false);
		// Disabled here and enabled again only by LoadCircuit.
		mCircuitIndex.enabled = false;
		// Same cup-to-track mapping as in Start, then the TrackN keys of bought tracks.
		if(cup1 == 0)
		{
			trackLock [0] = true;
			trackLock [1] = true;
			trackLock [2] = true;
		}
		else if(cup1 == 1)
		{
			trackLock [0] = false;
			trackLock [1] = false;
			trackLock [2] = false;
		}
		//CUP2_PURCHASE
		if(cup2 == 0)
		{
			trackLock [3] = true;
			trackLock [4] = true;
			trackLock [5] = true;
		}
		else if(cup2 == 1)
		{
			trackLock [3] = false;
			trackLock [4] = false;
			trackLock [5] = false;
		}
		//CUP3_PURCHASE
		if(cup3 == 0)
		{
			trackLock [6] = true;
			trackLock [7] = true;
			trackLock [8] = true;
		}
		else if(cup3 == 1)
		{
			trackLock [6] = false;
			trackLock [7] = false;
			trackLock [8] = false;
		}
		//CUP4_PURCHASE
		if(cup4 == 0)
		{
			trackLock [9] = true;
			trackLock [10] = true;
			trackLock [11] = true;
		}
		else if(cup4 == 1)
		{
			trackLock [9] = false;
			trackLock [10] = false;
			trackLock [11] = false;
		}
		//CUP5_PURCHASE
		if(cup5 == 0)
		{
			trackLock [12] = true;
			trackLock [13] = true;
			trackLock [14] = true;
			trackLock [15] = true;
			trackLock [16] = true;
		}
		else if(cup5 == 1)
		{
			trackLock [12] = false;
			trackLock [13] = false;
			trackLock [14] = false;
			trackLock [15] = false;
			trackLock [16] = false;
		}
		CheckBoughtTracks();


		isInTrack = false;
		isInCar = false;
		m_TrackLockImage.SetActive(false);
		
		foreach(GameObject m in vehicleModel)
		{
			m.SetActive(false);
		}
		
		m_MainCam.SetActive(true);
		m_CarCam.SetActive(false);

		tournamentUI.SetActive(false);
		mLoginPanel.SetActive(false);
		
		foreach (GameObject main in mainUI) 
		{
			main.SetActive(true);
		}
		foreach (GameObject h in carUI)
		{
			h.SetActive(false);
		}
		foreach (GameObject ba in trackUI)
		{
			ba.SetActive(false);
		}

		// Exactly one of the two main panels is active afterwards, chosen by the static flag set
		// in Awake.
		if(mPREMIUM)
		{
			mPremMain.SetActive(true);
			mRegMain.SetActive(false);
		}
		else
		{
			mPremMain.SetActive(false);
			mRegMain.SetActive(true);
		}

		m_Circuit.SetActive (false);
		
		m_fade.StartFade ();

		// The animation starts last, after every group has its final active state.
		mAnimationStuff.DoMainMenuMotions();
	}
	
	/// <summary>
	/// Uses the Circuit key as a record of the screen the player came from. Circuit 0 returns to
	/// the circuit screen, 1 to track selection, 2 to main (set by LoadCrash), and 3 to the
	/// tournament screen.
	/// </summary>
	public void BackButton()
	{

		mCarNextT.SetActive(false);
		lockedImage.SetActive(false);

		// Any value outside 0 to 3 matches no branch, so only the two objects hidden above change.
		if(PlayerPrefs.GetInt("Circuit") == 0)
		{
			LoadCircuit();

			mCarNext.SetActive(false);
			mCarNextT.SetActive(false);
		}
		
		else if(PlayerPrefs.GetInt("Circuit") == 1)
		{
			mCarNextT.SetActive(false);
			m_Circuit.SetActive(false);
			LoadTrack();
		}
		else if(PlayerPrefs.GetInt("Circuit") == 2)
		{
			mCarNextT.SetActive(false);
			LoadMain();
		}
		else if(PlayerPrefs.GetInt("Circuit") == 3)
		{
			mCarNextT.SetActive(false);
			LoadTournamentUI();
		}
	}


	////////Load Car
	public void LoadCar()
	{
		// Goes to the car screen for the chosen single track only when trackLock[trackIndex] is
		// false; a locked track only prints. Coins are reloaded from saveFile in both cases before
		// the result is used.
		mUnlockTrackCircuit.SetActive(false);
		
		bool isLocked = false;
		
		if(trackLock[trackIndex] == true)
		{
			print ("Course Locked");
			isLocked = true;
		}
		
		else
		{
			isLocked = false;
		}

		RefreshCoins();
		
		if(isLocked != true)
		{
			
			m_Source.PlayOneShot(m_BtnClip);

			isInTrack = false;
			isInCar = true;
			
			m_MainCam.SetActive(false);
			m_CarCam.SetActive(true);
			
			m_TrackLockImage.SetActive(false);
			
			foreach (GameObject h in carUI)
			{
				h.SetActive(true);
			}
			foreach (GameObject aa in mainUI)
			{
				aa.SetActive(false);
			}
			foreach (GameObject ll in trackUI)
			{
				ll.SetActive(false);
			}
			tournamentUI.SetActive(false);
			mCarNext.SetActive(true);
			mCarNextT.SetActive(false);

			m_Circuit.SetActive (false);
			
			m_fade.StartFade ();
		}
		else
		{
			print ("Locked");
		}
	}

	/// <summary>
	/// Tournament route into the car screen, gated on ManagerAccounts.IsLoggedIn. It shows
	/// mCarNextT instead of mCarNext. A player who is not logged in gets the error sound and
	/// mLoginNotif, and no screen changes.
	/// </summary>
	public void LoadCarTournament()
	{
		bool mLoggedIn = ManagerAccounts.IsLoggedIn();

		if(mLoggedIn == true)
		{
			m_Source.PlayOneShot(m_BtnClip);
			
			isInTrack = false;
			isInCar = true;
			
			m_MainCam.SetActive(false);
			m_CarCam.SetActive(true);
			
			m_TrackLockImage.SetActive(false);
			
			foreach (GameObject h in carUI)
			{
				h.SetActive(true);
			}
			foreach (GameObject aa in mainUI)
			{
				aa.SetActive(false);
			}
			foreach (GameObject ll in trackUI)
			{
				ll.SetActive(false);
			}
			tournamentUI.SetActive(false);
			mCarNext.SetActive(false);
			mCarNextT.SetActive(true);
			
			m_Circuit.SetActive (false);
			
			m_fade.StartFade ();
		}
		else if(mLoggedIn == false)
		{
			m_Source.PlayOneShot(m_BtnError);
			mLoginNotif.SetActive(true);
		}
	}
	
	/////For track test
	public void LoadCarTrack()
	{
		// Every per-track branch does the same thing: the error sound when trackLock is true,
		// otherwise a switch to the car screen. Indices above 16 match no branch. Unlike LoadCar,
		// this leaves mCarNext, mCarNextT and m_TrackLockImage as they were.
		if(trackIndex == 0)
		{
			if(trackLock[trackIndex] == true)
			{
				m_Source.PlayOneShot(m_BtnError);
			}
			
			else
			{
				m_Source.PlayOneShot(m_BtnClip);
				isInTrack = false;
				isInCar = true;
				
				
				
				
				
				m_MainCam.SetActive(false);
				m_CarCam.SetActive(true);
				foreach (GameObject h in carUI)
				{
					h.SetActive(true);
				}
				foreach (GameObject aa in mainUI)
				{
					aa.SetActive(false);
				}
				foreach (GameObject ll in trackUI)
				{
					ll.SetActive(false);
				}
				tournamentUI.SetActive(false);
				m_Circuit.SetActive (false);
				
				m_fade.StartFade ();
			}
		}
		
		else if(trackIndex == 1)
		{
			if(trackLock[trackIndex] == true)
			{
				m_Source.PlayOneShot(m_BtnError);
			}
			
			else
			{
				m_Source.PlayOneShot(m_BtnClip);
				isInTrack = false;
				isInCar = true;
				
				m_MainCam.SetActive(false);
				m_CarCam.SetActive(true);
				foreach (GameObject h in carUI)
				{
					h.SetActive(true);
				}
				foreach (GameObject aa in mainUI)
				{
					aa.SetActive(false);
				}
				foreach (GameObject ll in trackUI)
				{
					ll.SetActive(false);
				}
				tournamentUI.SetActive(false);
				m_Circuit.SetActive (false);
				
				m_fade.StartFade ();
			}
		}
		else if(trackIndex == 2)
		{
			if(trackLock[trackIndex] == true)
			{
				m_Source.PlayOneShot(m_BtnError);
			}
			
			else
			{
				m_Source.PlayOneShot(m_BtnClip);
				isInTrack = false;
				isInCar = true;
				
				m_MainCam.SetActive(false);
				m_CarCam.SetActive(true);
				foreach (GameObject h in carUI)
				{
					h.SetActive(true);
				}
				foreach (GameObject aa in mainUI)
				{
					aa.SetActive(false);
				}
				foreach (GameObject ll in trackUI)
				{
					ll.SetActive(false);
				}
				tournamentUI.SetActive(false);
				m_Circuit.SetActive (false);
				
				m_fade.StartFade ();
			}
		}
		else if(trackIndex == 3)
		{
			if(trackLock[trackIndex] == true)
			{
				m_Source.PlayOneShot(m_BtnError);
			}
			
			else
			{
				m_Source.PlayOneShot(m_BtnClip);
				isInTrack = false;
				isInCar = true;
				
				m_MainCam.SetActive(false);
				m_CarCam.SetActive(true);
				foreach (GameObject h in carUI)
				{
					h.SetActive(true);
				}
				foreach (GameObject aa in mainUI)
				{
					aa.SetActive(false);
				}
				foreach (GameObject ll in trackUI)
				{
					ll.SetActive(false);
				}
				tournamentUI.SetActive(false);
				m_Circuit.SetActive (false);
				
				m_fade.StartFade ();
			}
		}
		else if(trackIndex == 4)
		{
			if(trackLock[trackIndex] == true)
			{
				m_Source.PlayOneShot(m_BtnError);
			}
			
			else
			{
				m_Source.PlayOneShot(m_BtnClip);
				isInTrack = false;
				isInCar = true;
				
				m_MainCam.SetActive(false);
				m_CarCam.SetActive(true);
				foreach (GameObject h in carUI)
				{
					h.SetActive(true);
				}
				foreach (GameObject aa in mainUI)
				{
					aa.SetActive(false);
				}
				foreach (GameObject ll in trackUI)
				{
					ll.SetActive(false);
				}
				tournamentUI.SetActive(false);
				m_Circuit.SetActive (false);
				
				m_fade.StartFade ();
			}
		}
		else if(trackIndex == 5)
		{
			if(trackLock[trackIndex] == true)
			{
				m_Source.PlayOneShot(m_BtnError);
			}
			
			else
			{
				m_Source.PlayOneShot(m_BtnClip);
				isInTrack = false;
				isInCar = true;
				
				m_MainCam.SetActive(false);
				m_CarCam.SetActive(true);
				foreach (GameObject h in carUI)
				{
					h.SetActive(true);
				}
				foreach (GameObject aa in mainUI)
				{
					aa.SetActive(false);
				}
				foreach (GameObject ll in trackUI)
				{
					ll.SetActive(false);
				}
				tournamentUI.SetActive(false);
				m_Circuit.SetActive (false);
				
				m_fade.StartFade ();
			}
		}
		else if(trackIndex == 6)
		{
			if(trackLock[trackIndex] == true)
			{
				m_Source.PlayOneShot(m_BtnError);
			}
			
			else
			{
				m_Source.PlayOneShot(m_BtnClip);
				isInTrack = false;
				isInCar = true;
				
				m_MainCam.SetActive(false);
				m_CarCam.SetActive(true);
				foreach (GameObject h in carUI)
				{
					h.SetActive(true);
				}
				foreach (GameObject aa in mainUI)
				{
					aa.SetActive(false);
				}
				foreach (GameObject ll in trackUI)
				{
					ll.SetActive(false);
				}
				tournamentUI.SetActive(false);
				m_Circuit.SetActive (false);
				
				m_fade.StartFade ();
			}
		}
		else if(trackIndex == 7)
		{
			if(trackLock[trackIndex] == true)
			{
				m_Source.PlayOneShot(m_BtnError);
			}
			
			else
			{
				m_Source.PlayOneShot(m_BtnClip);
				isInTrack = false;
				isInCar = true;
				
				m_MainCam.SetActive(false);
				m_CarCam.SetActive(true);
				foreach (GameObject h in carUI)
				{
					h.SetActive(true);
				}
				foreach (GameObject aa in mainUI)
				{
					aa.SetActive(false);
				}
				foreach (GameObject ll in trackUI)
				{
					ll.SetActive(false);
				}
				tournamentUI.SetActive(false);
				m_Circuit.SetActive (false);
				
				m_fade.StartFade ();
			}
		}
		else if(trackIndex == 8)
		{
			if(trackLock[trackIndex] == true)
			{
				m_Source.PlayOneShot(m_BtnError);
			}
			
			else
			{
				m_Source.PlayOneShot(m_BtnClip);
				isInTrack = false;
				isInCar = true;
				
				m_MainCam.SetActive(false);
				m_CarCam.SetActive(true);
				foreach (GameObject h in carUI)
				{
					h.SetActive(true);
				}
				foreach (GameObject aa in mainUI)
				{
					aa.SetActive(false);
				}
				foreach (GameObject ll in trackUI)
				{
					ll.SetActive(false);
				}
				tournamentUI.SetActive(false);
				m_Circuit.SetActive (false);
				
				m_fade.StartFade ();
			}
		}
		else if(trackIndex == 9)
		{
			if(trackLock[trackIndex] == true)
			{
				m_Source.PlayOneShot(m_BtnError);
			}
			
			else
			{
				m_Source.PlayOneShot(m_BtnClip);
				isInTrack = false;
				isInCar = true;
				
				m_MainCam.SetActive(false);
				m_CarCam.SetActive(true);
				foreach (GameObject h in carUI)
				{
					h.SetActive(true);
				}
				foreach (GameObject aa in mainUI)
				{
					aa.SetActive(false);
				}
				foreach (GameObject ll in trackUI)
				{
					ll.SetActive(false);
				}
				tournamentUI.SetActive(false);
				m_Circuit.SetActive (false);
				
				m_fade.StartFade ();
			}
		}
		else if(trackIndex == 10)
		{
			if(trackLock[trackIndex] == true)
			{
				m_Source.PlayOneShot(m_BtnError);
			}
			
			else
			{
				m_Source.PlayOneShot(m_BtnClip);
				isInTrack = false;
				isInCar = true;
				
				m_MainCam.SetActive(false);
				m_CarCam.SetActive(true);
				foreach (GameObject h in carUI)
				{
					h.SetActive(true);
				}
				foreach (GameObject aa in mainUI)
				{
					aa.SetActive(false);
				}
				foreach (GameObject ll in trackUI)
				{
					ll.SetActive(false);
				}
				tournamentUI.SetActive(false);
				m_Circuit.SetActive (false);
				
				m_fade.StartFade ();
			}
		}
		else if(trackIndex == 11)
		{
			if(trackLock[trackIndex] == true)
			{
				m_Source.PlayOneShot(m_BtnError);
			}
			
			else
			{
				m_Source.PlayOneShot(m_BtnClip);
				isInTrack = false;
				isInCar = true;
				
				m_MainCam.SetActive(false);
				m_CarCam.SetActive(true);
				foreach (GameObject h in carUI)
				{
					h.SetActive(true);
				}
				foreach (GameObject aa in mainUI)
				{
					aa.SetActive(false);
				}
				foreach (GameObject ll in trackUI)
				{
					ll.SetActive(false);
				}
				tournamentUI.SetActive(false);
				m_Circuit.SetActive (false);
				
				m_fade.StartFade ();
			}
		}
		else if(trackIndex == 12)
		{
			if(trackLock[trackIndex] == true)
			{
				m_Source.PlayOneShot(m_BtnError);
			}
			
			else
			{
				m_Source.PlayOneShot(m_BtnClip);
				isInTrack = false;
				isInCar = true;
				
				m_MainCam.SetActive(false);
				m_CarCam.SetActive(true);
				foreach (GameObject h in carUI)
				{
					h.SetActive(true);
				}
				foreach (GameObject aa in mainUI)
				{
					aa.SetActive(false);
				}
				foreach (GameObject ll in trackUI)
				{
					ll.SetActive(false);
				}
				tournamentUI.SetActive(false);
				m_Circuit.SetActive (false);
				
				m_fade.StartFade ();
			}
		}
		else if(trackIndex == 13)
		{
			if(trackLock[trackIndex] == true)
			{
				m_Source.PlayOneShot(m_BtnError);
			}
			
			else
			{
				m_Source.PlayOneShot(m_BtnClip);
				isInTrack = false;
				isInCar = true;
				
				m_MainCam.SetActive(false);
				m_CarCam.SetActive(true);
				foreach (GameObject h in carUI)
				{
					h.SetActive(true);
				}
				foreach (GameObject aa in mainUI)
				{
					aa.SetActive(false);
				}
				foreach (GameObject ll in trackUI)
				{
					ll.SetActive(false);
				}
				tournamentUI.SetActive(false);
				m_Circuit.SetActive (false);
				
				m_fade.StartFade ();
			}
		}
		else if(trackIndex == 14)
		{
			if(trackLock[trackIndex] == true)
			{
				m_Source.PlayOneShot(m_BtnError);
			}
			
			else
			{
				m_Source.PlayOneShot(m_BtnClip);
				isInTrack = false;
				isInCar = true;
				
				m_MainCam.SetActive(false);
				m_CarCam.SetActive(true);
				foreach (GameObject h in carUI)
				{
					h.SetActive(true);
				}
				foreach (GameObject aa in mainUI)
				{
					aa.SetActive(false);
				}
				foreach (GameObject ll in trackUI)
				{
					ll.SetActive(false);
				}
				tournamentUI.SetActive(false);
				m_Circuit.SetActive (false);
				
				m_fade.StartFade ();
			}
		}
		else if(trackIndex == 15)
		{
			if(trackLock[trackIndex] == true)
			{
				m_Source.PlayOneShot(m_BtnError);
			}
			
			else
			{
				m_Source.PlayOneShot(m_BtnClip);
				isInTrack = false;
				isInCar = true;
				
				m_MainCam.SetActive(false);
				m_CarCam.SetActive(true);
				foreach (GameObject h in carUI)
				{
					h.SetActive(true);
				}
				foreach (GameObject aa in mainUI)
				{
					aa.SetActive(false);
				}
				foreach (GameObject ll in trackUI)
				{
					ll.SetActive(false);
				}
				tournamentUI.SetActive(false);
				m_Circuit.SetActive (false);
				
				m_fade.StartFade ();
			}
		}
		else if(trackIndex == 16)
		{
			if(trackLock[trackIndex] == true)
			{
				m_Source.PlayOneShot(m_BtnError);
			}
			
			else
			{
				m_Source.PlayOneShot(m_BtnClip);
				isInTrack = false;
				isInCar = true;
				
				m_MainCam.SetActive(false);
				m_CarCam.SetActive(true);
				foreach (GameObject h in carUI)
				{
					h.SetActive(true);
				}
				foreach (GameObject aa in mainUI)
				{
					aa.SetActive(false);
				}
				foreach (GameObject ll in trackUI)
				{
					ll.SetActive(false);
				}
				tournamentUI.SetActive(false);
				m_Circuit.SetActive (false);
				
				m_fade.StartFade ();
			}
		}
		

		
	}
	
	
	/////Load From Circuit
	
	
	public void LoadFromCircuit()
	{
		// circuitSel 5 goes straight to the car screen without a lock check. Values 0 to 4 go
		// there only while m_CircuitLocked at the same index is false; otherwise they play the
		// error sound. Any other value only fades.
		if(circuitSel == 5)
		{
			m_Source.PlayOneShot(m_BtnClip);
			isInTrack = false;
			isInCar = true;
			m_MainCam.SetActive(false);
			m_CarCam.SetActive(true);

			tournamentUI.SetActive(false);
			foreach (GameObject h in carUI)
			{
				h.SetActive(true);
			}
			foreach (GameObject aa in mainUI)
			{
				aa.SetActive(false);
			}
			foreach (GameObject ll in trackUI)
			{
				ll.SetActive(false);
			}

			mCarNext.SetActive (true);
			mCarNextT.SetActive (false);

			m_Circuit.SetActive (false);
		}
		
		if(circuitSel == 0 && m_CircuitIndex.m_CircuitLocked[0] == false)
		{
			m_Source.PlayOneShot(m_BtnClip);

			isInTrack = false;
			isInCar = true;
			m_MainCam.SetActive(false);
			m_CarCam.SetActive(true);

			tournamentUI.SetActive(false);
			foreach (GameObject h in carUI)
			{
				h.SetActive(true);
			}
			foreach (GameObject aa in mainUI)
			{
				aa.SetActive(false);
			}
			foreach (GameObject ll in trackUI)
			{
				ll.SetActive(false);
			}

			mCarNext.SetActive (true);
			mCarNextT.SetActive (false);

			m_Circuit.SetActive (false);
		}
		else if(circuitSel == 0 && m_CircuitIndex.m_CircuitLocked[0] == true)
		{
			m_Source.PlayOneShot(m_BtnError);
		}
		
		if(circuitSel == 1 && m_CircuitIndex.m_CircuitLocked[1] == false)
		{
			m_Source.PlayOneShot(m_BtnClip);

			isInTrack = false;
			isInCar = true;
			m_MainCam.SetActive(false);
			m_CarCam.SetActive(true);

			tournamentUI.SetActive(false);
			foreach (GameObject h in carUI)
			{
				h.SetActive(true);
			}
			foreach (GameObject aa in mainUI)
			{
				aa.SetActive(false);
			}
			foreach (GameObject ll in trackUI)
			{
				ll.SetActive(false);
			}

			mCarNext.SetActive (true);
			mCarNextT.SetActive (false);

			m_Circuit.SetActive (false);
		}
		else if(circuitSel == 1 && m_CircuitIndex.m_CircuitLocked[1] == true)
		{
			m_Source.PlayOneShot(m_BtnError);
		}
		
		if(circuitSel == 2 && m_CircuitIndex.m_CircuitLocked[2] == false)
		{
			m_Source.PlayOneShot(m_BtnClip);

			isInTrack = false;
			isInCar = true;
			m_MainCam.SetActive(false);
			m_CarCam.SetActive(true);

			tournamentUI.SetActive(false);
			foreach (GameObject h in carUI)
			{
				h.SetActive(true);
			}
			foreach (GameObject aa in mainUI)
			{
				aa.SetActive(false);
			}
			foreach (GameObject ll in trackUI)
			{
				ll.SetActive(false);
			}

			mCarNext.SetActive (true);
			mCarNextT.SetActive (false);

			m_Circuit.SetActive (false);
		}
		else if(circuitSel == 2 && m_CircuitIndex.m_CircuitLocked[2] == true)
		{
			m_Source.PlayOneShot(m_BtnError);
		}
		
		if(circuitSel == 3 && m_CircuitIndex.m_CircuitLocked[3] == false)
		{
			m_Source.PlayOneShot(m_BtnClip);

			isInTrack = false;
			isInCar = true;
			m_MainCam.SetActive(false);
			m_CarCam.SetActive(true);

			tournamentUI.SetActive(false);
			foreach (GameObject h in carUI)
			{
				h.SetActive(true);
			}
			foreach (GameObject aa in mainUI)
			{
				aa.SetActive(false);
			}
			foreach (GameObject ll in trackUI)
			{
				ll.SetActive(false);
			}

			mCarNext.SetActive (true);
			mCarNextT.SetActive (false);

			m_Circuit.SetActive (false);
		}
		else if(circuitSel == 3 && m_CircuitIndex.m_CircuitLocked[3] == true)
		{
			m_Source.PlayOneShot(m_BtnError);
		}
		
		if(circuitSel == 4 && m_CircuitIndex.m_CircuitLocked[4] == false)
		{
			m_Source.PlayOneShot(m_BtnClip);

			isInTrack = false;
			isInCar = true;
			m_MainCam.SetActive(false);
			m_CarCam.SetActive(true);

			tournamentUI.SetActive(false);
			foreach (GameObject h in carUI)
			{
				h.SetActive(true);
			}
			foreach (GameObject aa in mainUI)
			{
				aa.SetActive(false);
			}
			foreach (GameObject ll in trackUI)
			{
				ll.SetActive(false);
			}

			mCarNext.SetActive (true);
			mCarNextT.SetActive (false);

			m_Circuit.SetActive (false);

		}
		else if(circuitSel == 4 && m_CircuitIndex.m_CircuitLocked[4] == true)
		{
			m_Source.PlayOneShot(m_BtnError);
		}
		

		// Runs for every circuitSel, including refused and unmatched ones.
		m_fade.StartFade ();
	}
	
	//Track Index Arrows
	public void TrackLeftArrow()
	{
		// Steps forward and wraps after the last name. With 17 names, 15 goes to 16, and 16 goes
		// to 17, which resets to 0.
		trackIndex++;
		if(trackIndex >= trackNames.Length)
		{
			trackIndex = 0;
		}
	}
	
	public void TrackRightArrow()
	{
		// Steps back and wraps from 0 to the fixed index 15. For example, 3 goes to 2, and 0 goes
		// to 15.
		if(trackIndex == 0)
		{
			trackIndex = 15;
		}
		else
		{
			trackIndex--;
		}
	}
	
	/////Supply Money for tracks
	public void BuyTrack()
	{

		// The price is trackAmt at the shown index. Coins are deducted in saveFile and the unlock
		// key goes to PlayerPrefs.
		if(mCoin2 >= trackAmt[trackIndex])
		{
			// Example: with 1,200 coins and a price of 800, 400 remain and go into saveFile before
			// the unlock key is written. With 700 coins, the else branch runs and nothing is
			// charged.
			mCoin2 -= trackAmt[trackIndex];
			saveFile.SetInt ("Coins", mCoin2);

			// Unlocked in memory at once, so the next Update hides the lock overlay and the buy
			// button. The TrackN key below makes the unlock last across sessions through
			// CheckBoughtTracks.
			trackLock[trackIndex] = false;
			buyTrack.SetActive(false);
			if(trackIndex == 0)
			{
				PlayerPrefs.SetInt ("Track0", 1);
			}
			if(trackIndex == 1)
			{
				PlayerPrefs.SetInt ("Track1", 1);
			}
			if(trackIndex == 2)
			{
				PlayerPrefs.SetInt ("Track2", 1);
			}
			if(trackIndex == 3)
			{
				PlayerPrefs.SetInt ("Track3", 1);
			}
			if(trackIndex == 4)
			{
				PlayerPrefs.SetInt ("Track4", 1);
			}
			if(trackIndex == 5)
			{
				PlayerPrefs.SetInt ("Track5", 1);
			}
			if(trackIndex == 6)
			{
				PlayerPrefs.SetInt ("Track6", 1);
			}
			if(trackIndex == 7)
			{
				PlayerPrefs.SetInt ("Track7", 1);

			}
			if(trackIndex == 8)
			{
				PlayerPrefs.SetInt ("Track8", 1);
			}
			if(trackIndex == 9)
			{
				PlayerPrefs.SetInt ("Track9", 1);
			}
			if(trackIndex == 10)
			{
				PlayerPrefs.SetInt ("Track10", 1);
			}
			if(trackIndex == 11)
			{
				PlayerPrefs.SetInt ("Track11", 1);
			}
			if(trackIndex == 12)
			{
				PlayerPrefs.SetInt ("Track12", 1);
			}
			if(trackIndex == 13)
			{
				PlayerPrefs.SetInt ("Track13", 1);

			}
			if(trackIndex == 14)
			{
				PlayerPrefs.SetInt ("Track14", 1);
			}
			if(trackIndex == 15)
			{
				PlayerPrefs.SetInt ("Track15", 1);
			}
			if(trackIndex == 16)
			{
				PlayerPrefs.SetInt ("Track16", 1);
			}

			// Only PlayerPrefs is saved here. The coin change goes through saveFile, which Start
			// set to auto-serialize.
			PlayerPrefs.Save ();
		}
		
		else
		{
			// Not enough coins: the error sound plays and the mNoUnlock panel opens, and neither
			// the balance nor the locks change.
			m_Source.PlayOneShot(m_BtnError);
			mNoUnlock.SetActive(true);
			print ("Not enough");
		}
	}

	/// <summary>
	/// A TrackN key of 1, written by BuyTrack, unlocks that track whatever its cup.
	/// </summary>
	void CheckBoughtTracks()
	{
		// A missing TrackN key reads as 0 and leaves that lock alone, so this loop can only
		// unlock.
		for(int i = 0; i < trackLock.Length; i++)
		{
			if(PlayerPrefs.GetInt ("Track" + i) == 1)
			{
				trackLock[i] = false;
			}
		}
	}

	public void NoUnlockOpen()
	{
		mNoUnlock.SetActive(true);
	}

	/// <summary>
	/// Plays the buy animation and waits 1.5 seconds. It then unlocks vehicleLock[index], using
	/// index as it stands after the wait rather than mVehicleUnlockValue. It swaps in the lock
	/// sprite and starts the coroutine that allows scrolling again one second later, so scrolling
	/// stays off about 2.5 seconds in all.
	/// </summary>
	IEnumerator DoUnlockCarAnim()
	{
		buyCar.GetComponent<animationPlayDemand>().DoAnim();
		yield return new WaitForSeconds(1.5f);
		vehicleLock[index] = false;
		buyCar.GetComponent<Image>().sprite = mLockSpriteImage;
		StartCoroutine(SetLockSliderOnCo());
	}

	/// <summary>
	/// Button entry for buying the car on show. It copies index into mVehicleUnlockValue before
	/// BuyVehicle reads it.
	/// </summary>
	public void BuyCarValue()
	{
		mVehicleUnlockValue = index;
		BuyVehicle();
	}
	/////Supply Money For Vehicles

	void SetLockSlider()
	{
		mCarScroll.horizontal = false;
		print ("Setting Slider off");
	}
	IEnumerator SetLockSliderOnCo()
	{
		yield return new WaitForSeconds(1);
		mCarScroll.horizontal = true;
		print ("Setting Slider on");
	}
	public void BuyVehicle()
	{
		// A car already unlocked, or bought and still in its unlock animation, is not charged
		// again.
		if(vehicleLock[mVehicleUnlockValue] == false || PlayerPrefs.GetInt ("Car" + mVehicleUnlockValue) == 1)
		{
			return;
		}

		// Example: with 500 coins and a price of 300, scrolling is locked, 200 remain in saveFile,
		// the CarN key is set and the animation starts. With 250 coins, the else branch runs and
		// nothing changes.
		if(mCoin2 >= vehicleAmt[mVehicleUnlockValue])
		{
			SetLockSlider();
			mCoin2 -= vehicleAmt[mVehicleUnlockValue];
			saveFile.SetInt ("Coins", mCoin2);
			buyTrack.SetActive(false);
			// There is no branch for index 0, in line with Start, which only tracks the keys Car1
			// to Car13.
			if (mVehicleUnlockValue == 1) 
			{
				PlayerPrefs.SetInt ("Car1", 1);
			}
			if (mVehicleUnlockValue == 2) 
			{
				PlayerPrefs.SetInt ("Car2", 1);
			}
			if (mVehicleUnlockValue == 3) 
			{
				PlayerPrefs.SetInt ("Car3", 1);
			}
			if (mVehicleUnlockValue == 4) 
			{
				PlayerPrefs.SetInt ("Car4", 1);
			}
			if (mVehicleUnlockValue == 5) 
			{
				PlayerPrefs.SetInt ("Car5", 1);
			}
			if (mVehicleUnlockValue == 6) 
			{
				PlayerPrefs.SetInt ("Car6", 1);
			}
			if (mVehicleUnlockValue == 7) 
			{
				PlayerPrefs.SetInt ("Car7", 1);
				
			}
			if (mVehicleUnlockValue == 8) 
			{
				PlayerPrefs.SetInt ("Car8", 1);
			}
			if (mVehicleUnlockValue == 9) 
			{
				PlayerPrefs.SetInt ("Car9", 1);
			}
			if (mVehicleUnlockValue == 10) 
			{
				PlayerPrefs.SetInt ("Car10", 1);
			}
			if (mVehicleUnlockValue == 11) 
			{
				PlayerPrefs.SetInt ("Car11", 1);
			}
			if (mVehicleUnlockValue == 12) 
			{
				PlayerPrefs.SetInt ("Car12", 1);
			}
			if (mVehicleUnlockValue == 13) 
			{
				PlayerPrefs.SetInt ("Car13", 1);
				
			}
			PlayerPrefs.Save();
			
			// vehicleLock stays true until this coroutine reaches its unlock step, so the
			// car-screen overlay keeps the lock visible during the animation.
			StartCoroutine(DoUnlockCarAnim());
		}
		
		else
		{
			m_Source.PlayOneShot(m_BtnError);
			mNoUnlock.SetActive(true);
			print ("Not enough");
		}
		
		
	}
	
	//Handling what Level gets Loaded here
	public void LoadTournament()
	{
		// Writes the selected vehicle and the circuit's first track, then loads the LoadTournament
		// scene. FromTour 0 marks the tournament route. Circuits 0 to 3 start at track 3 ×
		// circuitSel, and circuit 4 starts at 13. A circuitSel outside 0 to 4 writes no track, so
		// SelectedTrack keeps its earlier value.
		mUnlockTrackCircuit.SetActive(false);

		PlayerPrefs.SetInt("SelectedVehicle", index);
		PlayerPrefs.SetInt("FromTour", 0);
		if(circuitSel == 0)
		{
			PlayerPrefs.SetInt("Circuit", 0);
			PlayerPrefs.SetInt("CircuitSelected", 0);
			
			
			
			PlayerPrefs.SetInt("SelectedTrack", 0);
			
		}
		else if(circuitSel == 1)
		{
			PlayerPrefs.SetInt("Circuit", 0);
			PlayerPrefs.SetInt("CircuitSelected", 1);
			
			
			
			PlayerPrefs.SetInt("SelectedTrack", 3);
			
		}
		else if(circuitSel == 2)
		{
			PlayerPrefs.SetInt("Circuit", 0);
			PlayerPrefs.SetInt("CircuitSelected", 2);
			
			
			
			PlayerPrefs.SetInt("SelectedTrack", 6);
			
		}
		else if(circuitSel == 3)
		{
			PlayerPrefs.SetInt("Circuit", 0);
			PlayerPrefs.SetInt("CircuitSelected", 3);
			
			
			
			PlayerPrefs.SetInt("SelectedTrack", 9);
			
		}
		else if(circuitSel == 4)
		{
			PlayerPrefs.SetInt("Circuit", 0);
			PlayerPrefs.SetInt("CircuitSelected", 4);
			
			PlayerPrefs.SetInt("SelectedTrack", 13);
			
		}
		
		print ("Doing load");

		Application.LoadLevel ("LoadTournament");
	}
	
	public void LoadScene()
	{
		m_Source.PlayOneShot(m_BtnClip);

		// FromTour and SelectedVehicle are written on every call, even when the checks below end
		// up loading nothing.
		PlayerPrefs.SetInt("FromTour", 1);
		PlayerPrefs.SetInt ("SelectedVehicle", index);

		// Everything else runs only when mScreenVal is not 3 and the car on show is unlocked. The
		// Circuit key then picks the route: 1 is a single track from trackIndex, 0 or 3 is a
		// circuit from circuitSel, and 2 is the crash route.
		if(mScreenVal != 3)
		{

		if(vehicleLock[index] == false)
		{
			// Each branch checks trackLock again and only then stores SelectedTrack equal to
			// trackIndex and loads LoadRace. A locked track only prints, so a locked index loads
			// nothing.
			if(PlayerPrefs.GetInt("Circuit") == 1)
			{
				if (trackIndex == 0)
				{
					if(trackLock[trackIndex] == true)
					{
						print ("Course One Locked");
					}
					else
					{
						PlayerPrefs.SetInt("SelectedTrack", 0);
						Application.LoadLevel("LoadRace");
					}
				}
				
				if (trackIndex == 1)
				{
					if(trackLock[trackIndex] == true)
					{
						print ("Course Two Locked");
					}
					else
					{
						PlayerPrefs.SetInt("SelectedTrack", 1);
						Application.LoadLevel("LoadRace");
					}
				}
				
				if (trackIndex == 2)
				{
					if(trackLock[trackIndex] == true)
					{
						print ("Course Three Locked");
					}
					else
					{
						PlayerPrefs.SetInt("SelectedTrack", 2);
						Application.LoadLevel("LoadRace");
					}
				}
				
				if (trackIndex == 3)
				{
					if(trackLock[trackIndex] == true)
					{
						print ("Course Four Locked");
					}
					else
					{
						PlayerPrefs.SetInt("SelectedTrack", 3);
						Application.LoadLevel("LoadRace");
					}
				}
				
				if (trackIndex == 4)
				{
					if(trackLock[trackIndex] == true)
					{
						print ("Course Five Locked");
					}
					else
					{
						PlayerPrefs.SetInt("SelectedTrack", 4);
						Application.LoadLevel("LoadRace");
					}
				}
				
				if (trackIndex == 5)
				{
					if(trackLock[trackIndex] == true)
					{
						print ("Course Six Locked");
					}
					else
					{
						PlayerPrefs.SetInt("SelectedTrack", 5);
						Application.LoadLevel("LoadRace");
					}
				}
				
				if (trackIndex == 6)
				{
					if(trackLock[trackIndex] == true)
					{
						print ("Course Seven Locked");
					}
					else
					{
						PlayerPrefs.SetInt("SelectedTrack", 6);
						Application.LoadLevel("LoadRace");
					}
				}
				
				if (trackIndex == 7)
				{
					if(trackLock[trackIndex] == true)
					{
						print ("Course Eight Locked");
					}
					else
					{
						PlayerPrefs.SetInt("SelectedTrack", 7);
						Application.LoadLevel("LoadRace");
					}
				}
				
				if (trackIndex == 8)
				{
					if(trackLock[trackIndex] == true)
					{
						print ("Course Nine Locked");
					}
					else
					{
						PlayerPrefs.SetInt("SelectedTrack", 8);
						Application.LoadLevel("LoadRace");
					}
				}
				
				if (trackIndex == 9)
				{
					if(trackLock[trackIndex] == true)
					{
						print ("Course Ten Locked");
					}
					else
					{
						PlayerPrefs.SetInt("SelectedTrack", 9);
						Application.LoadLevel("LoadRace");
					}
				}
				
				if (trackIndex == 10)
				{
					if(trackLock[trackIndex] == true)
					{
						print ("Course Eleven Locked");
					}
					else
					{
						PlayerPrefs.SetInt("SelectedTrack", 10);
						Application.LoadLevel("LoadRace");
					}
				}
				
				if (trackIndex == 11)
				{
					if(trackLock[trackIndex] == true)
					{
						print ("Course Twelve Locked");
					}
					else
					{
						PlayerPrefs.SetInt("SelectedTrack", 11);
						Application.LoadLevel("LoadRace");
					}
				}
				
				if (trackIndex == 12)
				{
					if(trackLock[trackIndex] == true)
					{
						print ("Course Thirteen Locked");
					}
					else
					{
						PlayerPrefs.SetInt("SelectedTrack", 12);
						Application.LoadLevel("LoadRace");
					}
				}
				
				if (trackIndex == 13)
				{
					if(trackLock[trackIndex] == true)
					{
						print ("Course Fourteen Locked");
					}
					else
					{
						PlayerPrefs.SetInt("SelectedTrack", 13);
						Application.LoadLevel("LoadRace");
					}
				}
				
				if (trackIndex == 14)
				{
					if(trackLock[trackIndex] == true)
					{
						print ("Course Fifteen Locked");
					}
					else
					{
						PlayerPrefs.SetInt("SelectedTrack", 14);
						Application.LoadLevel("LoadRace");
					}
				}
				
				if (trackIndex == 15)
				{
					if(trackLock[trackIndex] == true)
					{
						print ("Course Locked");
					}
					else
					{
						PlayerPrefs.SetInt("SelectedTrack", 15);
						Application.LoadLevel("LoadRace");
					}
				}
				
				if (trackIndex == 16)
				{
					if(trackLock[trackIndex] == true)
					{
						print ("Course Locked");
					}
					else
					{
						PlayerPrefs.SetInt("SelectedTrack", 16);
						Application.LoadLevel("LoadRace");
					}
				}
				
				
				// Saves the SelectedTrack written by the matching branch, together with the
				// FromTour and SelectedVehicle writes above.
				PlayerPrefs.Save();
				
			}
			
			
			else if(PlayerPrefs.GetInt("Circuit") == 0)
			{
				// First tracks by circuit: 0 starts at 0, 1 at 3, 2 at 6, 3 at 9, 4 at 13, and
				// both 5 and 6 at 17. CircuitSelected is set to circuitSel in each case.
				if(circuitSel == 0)
				{
					PlayerPrefs.SetInt("Circuit", 0);
					PlayerPrefs.SetInt("CircuitSelected", 0);

					
					PlayerPrefs.SetInt("SelectedTrack", 0);
					
					Application.LoadLevel("LoadRace");
				}
				else if(circuitSel == 1)
				{
					PlayerPrefs.SetInt("Circuit", 0);
					PlayerPrefs.SetInt("CircuitSelected", 1);
					
					
					PlayerPrefs.SetInt("SelectedTrack", 3);
					
					Application.LoadLevel("LoadRace");
				}
				else if(circuitSel == 2)
				{
					PlayerPrefs.SetInt("Circuit", 0);
					PlayerPrefs.SetInt("CircuitSelected", 2);

					
					PlayerPrefs.SetInt("SelectedTrack", 6);
					
					Application.LoadLevel("LoadRace");
				}
				else if(circuitSel == 3)
				{
					PlayerPrefs.SetInt("Circuit", 0);
					PlayerPrefs.SetInt("CircuitSelected", 3);
					
					
					PlayerPrefs.SetInt("SelectedTrack", 9);
					
					Application.LoadLevel("LoadRace");
				}
				else if(circuitSel == 4)
				{
					PlayerPrefs.SetInt("Circuit", 0);
					PlayerPrefs.SetInt("CircuitSelected", 4);
					
					PlayerPrefs.SetInt("SelectedTrack", 13);
					
					Application.LoadLevel("LoadRace");
				}

				else if(circuitSel == 5)
				{
					PlayerPrefs.SetInt("Circuit", 0);
					PlayerPrefs.SetInt("CircuitSelected", 5);
					
					PlayerPrefs.SetInt("SelectedTrack", 17);
					
					Application.LoadLevel("LoadRace");
				}


				else if(circuitSel == 6)
				{
					PlayerPrefs.SetInt("Circuit", 0);
					PlayerPrefs.SetInt("CircuitSelected", 6);
					
					PlayerPrefs.SetInt("SelectedTrack", 17);
					
					Application.LoadLevel("LoadRace");
				}



				PlayerPrefs.Save();
			}
			
			else if(PlayerPrefs.GetInt("Circuit") == 2)
			{
				// The crash route sets SelectedTrack to 16 and loads LoadRace with no track lock
				// check.
				PlayerPrefs.SetInt("SelectedTrack", 16);
				
				Application.LoadLevel("LoadRace");
			}
			
			
			
			else if(PlayerPrefs.GetInt("Circuit") == 3)
			{
				// Uses the same mapping from circuit to first track as the Circuit 0 route. It
				// also resets Circuit to 0 before the race, so the race scene sees the circuit
				// value.
				if(circuitSel == 0)
				{

					PlayerPrefs.SetInt("Circuit", 0);
					PlayerPrefs.SetInt("CircuitSelected", 0);
					
					
					PlayerPrefs.SetInt("SelectedTrack", 0);
					
					Application.LoadLevel("LoadRace");
				}
				else if(circuitSel == 1)
				{
					PlayerPrefs.SetInt("Circuit", 0);
					PlayerPrefs.SetInt("CircuitSelected", 1);
					
					
					PlayerPrefs.SetInt("SelectedTrack", 3);
					
					Application.LoadLevel("LoadRace");
				}
				else if(circuitSel == 2)
				{
					PlayerPrefs.SetInt("Circuit", 0);
					PlayerPrefs.SetInt("CircuitSelected", 2);
					
					
					PlayerPrefs.SetInt("SelectedTrack", 6);
					
					Application.LoadLevel("LoadRace");
				}
				else if(circuitSel == 3)
				{
					PlayerPrefs.SetInt("Circuit", 0);
					PlayerPrefs.SetInt("CircuitSelected", 3);
					
					
					PlayerPrefs.SetInt("SelectedTrack", 9);
					
					Application.LoadLevel("LoadRace");
				}
				else if(circuitSel == 4)
				{
					PlayerPrefs.SetInt("Circuit", 0);
					PlayerPrefs.SetInt("CircuitSelected", 4);
					
					PlayerPrefs.SetInt("SelectedTrack", 13);
					
					Application.LoadLevel("LoadRace");
				}
				else if(circuitSel == 5)
				{
					PlayerPrefs.SetInt("Circuit", 0);
					PlayerPrefs.SetInt("CircuitSelected", 5);
					
					PlayerPrefs.SetInt("SelectedTrack", 17);
					
					Application.LoadLevel("LoadRace");
				}


				else if(circuitSel == 6)
				{
					PlayerPrefs.SetInt("Circuit", 0);
					PlayerPrefs.SetInt("CircuitSelected", 6);
					
					PlayerPrefs.SetInt("SelectedTrack", 17);
					
					Application.LoadLevel("LoadRace");
				}


				PlayerPrefs.Save();
			}
		}
		
		else
		{
			print ("CarLocked");
		}
	}
	}
	/////End Load Scene (ugly)
	
	////Update
	void Update()
	{
		// Runs every frame. Labels, sprites and mySelection follow index, and the track texts and
		// preview follow trackIndex. Each array read here must have an entry at the current index,
		// or the access throws an IndexOutOfRangeException.
		carText.text = vehicleNames[index];
		carStat.sprite = vehicleStats[index];
		mySelection = index;

		myVehicle = carText.text;
		
		
		// Keeps circuitSel in line with the circuit selector, so the button handlers read the
		// selection from the last frame.
		circuitSel = m_CircuitScript.m_curSel;
		
		// Rewritten from mCoin2 every frame, so a purchase shows up without a call to
		// RefreshCoins.
		coinAmt.text = mCoin2.ToString();
		
		
		////Track Stuff
		trackText.text = trackNames[trackIndex];
		mSingleBest.text = mScoresSingle[trackIndex].ToString ();
		mUnlockedText.text = mUnlockedValue[trackIndex].ToString ();
		m_trackPreview.sprite = trackPreview[trackIndex];
		
		
		// On the track screen, each frame sets the star sprite and shows the lock image, the buy
		// button and mUnlockTrackCircuit together for a locked track, or hides all three for an
		// unlocked one. There are branches for indices 0 to 15.
		if(isInTrack == true)
		{
			GetStarLevel();
			if(trackIndex == 0 && trackLock[trackIndex] == true)
			{
				m_TrackLockImage.SetActive(true);
				buyTrack.SetActive(true);
				mUnlockTrackCircuit.SetActive(true);
			}
			else if(trackIndex == 0 && trackLock[trackIndex] == false)
			{
				m_TrackLockImage.SetActive(false);
				buyTrack.SetActive(false);
				mUnlockTrackCircuit.SetActive(false);
			}
			
			if(trackIndex == 1 && trackLock[trackIndex] == true)
			{
				m_TrackLockImage.SetActive(true);
				buyTrack.SetActive(true);
				mUnlockTrackCircuit.SetActive(true);
			}
			else if(trackIndex == 1 && trackLock[trackIndex] == false)
			{
				m_TrackLockImage.SetActive(false);
				buyTrack.SetActive(false);
				mUnlockTrackCircuit.SetActive(false);
			}
			
			if(trackIndex == 2 && trackLock[trackIndex] == true)
			{
				m_TrackLockImage.SetActive(true);
				buyTrack.SetActive(true);
				mUnlockTrackCircuit.SetActive(true);
			}
			else if(trackIndex == 2 && trackLock[trackIndex] == false)
			{
				m_TrackLockImage.SetActive(false);
				buyTrack.SetActive(false);
				mUnlockTrackCircuit.SetActive(false);
			}
			
			if(trackIndex == 3 && trackLock[trackIndex] == true)
			{
				m_TrackLockImage.SetActive(true);
				buyTrack.SetActive(true);
				mUnlockTrackCircuit.SetActive(true);
			}
			else if(trackIndex == 3 && trackLock[trackIndex] == false)
			{
				m_TrackLockImage.SetActive(false);
				buyTrack.SetActive(false);
				mUnlockTrackCircuit.SetActive(false);
			}
			
			if(trackIndex == 4 && trackLock[trackIndex] == true)
			{
				m_TrackLockImage.SetActive(true);
				buyTrack.SetActive(true);
				mUnlockTrackCircuit.SetActive(true);
			}
			else if(trackIndex == 4 && trackLock[trackIndex] == false)
			{
				m_TrackLockImage.SetActive(false);
				buyTrack.SetActive(false);
				mUnlockTrackCircuit.SetActive(false);
			}
			
			if(trackIndex == 5 && trackLock[trackIndex] == true)
			{
				m_TrackLockImage.SetActive(true);
				buyTrack.SetActive(true);
				mUnlockTrackCircuit.SetActive(true);
			}
			else if(trackIndex == 5 && trackLock[trackIndex] == false)
			{
				m_TrackLockImage.SetActive(false);
				buyTrack.SetActive(false);
				mUnlockTrackCircuit.SetActive(false);
			}
			
			if(trackIndex == 6 && trackLock[trackIndex] == true)
			{
				m_TrackLockImage.SetActive(true);
				buyTrack.SetActive(true);
				mUnlockTrackCircuit.SetActive(true);
			}
			else if(trackIndex == 6 && trackLock[trackIndex] == false)
			{
				m_TrackLockImage.SetActive(false);
				buyTrack.SetActive(false);
				mUnlockTrackCircuit.SetActive(false);
			}
			
			if(trackIndex == 7 && trackLock[trackIndex] == true)
			{
				m_TrackLockImage.SetActive(true);
				buyTrack.SetActive(true);
				mUnlockTrackCircuit.SetActive(true);
			}
			else if(trackIndex == 7 && trackLock[trackIndex] == false)
			{
				m_TrackLockImage.SetActive(false);
				buyTrack.SetActive(false);
				mUnlockTrackCircuit.SetActive(false);
			}
			
			if(trackIndex == 8 && trackLock[trackIndex] == true)
			{
				m_TrackLockImage.SetActive(true);
				buyTrack.SetActive(true);
				mUnlockTrackCircuit.SetActive(true);
			}
			else if(trackIndex == 8 && trackLock[trackIndex] == false)
			{
				m_TrackLockImage.SetActive(false);
				buyTrack.SetActive(false);
				mUnlockTrackCircuit.SetActive(false);
			}
			
			if(trackIndex == 9 && trackLock[trackIndex] == true)
			{
				m_TrackLockImage.SetActive(true);
				buyTrack.SetActive(true);
				mUnlockTrackCircuit.SetActive(true);
			}
			else if(trackIndex == 9 && trackLock[trackIndex] == false)
			{
				m_TrackLockImage.SetActive(false);
				buyTrack.SetActive(false);
				mUnlockTrackCircuit.SetActive(false);
			}
			
			if(trackIndex == 10 && trackLock[trackIndex] == true)
			{
				m_TrackLockImage.SetActive(true);
				buyTrack.SetActive(true);
				mUnlockTrackCircuit.SetActive(true);
			}
			else if(trackIndex == 10 && trackLock[trackIndex] == false)
			{
				m_TrackLockImage.SetActive(false);
				buyTrack.SetActive(false);
				mUnlockTrackCircuit.SetActive(false);
			}
			
			if(trackIndex == 11 && trackLock[trackIndex] == true)
			{
				m_TrackLockImage.SetActive(true);
				buyTrack.SetActive(true);
				mUnlockTrackCircuit.SetActive(true);
			}
			else if(trackIndex == 11 && trackLock[trackIndex] == false)
			{
				m_TrackLockImage.SetActive(false);
				buyTrack.SetActive(false);
				mUnlockTrackCircuit.SetActive(false);
			}
			
			if(trackIndex == 12 && trackLock[trackIndex] == true)
			{
				m_TrackLockImage.SetActive(true);
				buyTrack.SetActive(true);
				mUnlockTrackCircuit.SetActive(true);
			}
			else if(trackIndex == 12 && trackLock[trackIndex] == false)
			{
				m_TrackLockImage.SetActive(false);
				buyTrack.SetActive(false);
				mUnlockTrackCircuit.SetActive(false);
			}
			
			if(trackIndex == 13 && trackLock[trackIndex] == true)
			{
				m_TrackLockImage.SetActive(true);
				buyTrack.SetActive(true);
				mUnlockTrackCircuit.SetActive(true);
			}
			else if(trackIndex == 13 && trackLock[trackIndex] == false)
			{
				m_TrackLockImage.SetActive(false);
				buyTrack.SetActive(false);
				mUnlockTrackCircuit.SetActive(false);
			}
			
			if(trackIndex == 14 && trackLock[trackIndex] == true)
			{
				m_TrackLockImage.SetActive(true);
				buyTrack.SetActive(true);
				mUnlockTrackCircuit.SetActive(true);
			}
			else if(trackIndex == 14 && trackLock[trackIndex] == false)
			{
				m_TrackLockImage.SetActive(false);
				buyTrack.SetActive(false);
				mUnlockTrackCircuit.SetActive(false);
			}
			
			if(trackIndex == 15 && trackLock[trackIndex] == true)
			{
				m_TrackLockImage.SetActive(true);
				buyTrack.SetActive(true);
				mUnlockTrackCircuit.SetActive(true);
			}
			else if(trackIndex == 15 && trackLock[trackIndex] == false)
			{
				m_TrackLockImage.SetActive(false);
				buyTrack.SetActive(false);
				mUnlockTrackCircuit.SetActive(false);
			}
		}
		//End Track Stuff
		
		
		
		
		
		
		/////Specific Lock Images for Cars////
		if(isInCar == true)
		{
			m_TrackLockImage.SetActive(false);
			if(index == 0 && vehicleLock[index] == true)
			{
				lockedImage.SetActive(true);
				carLockAmtText.SetActive(true);
				carLockAmtText.GetComponent<Text>().text = vehicleAmt[index].ToString();
			}
			else if(index == 0 && vehicleLock[index] == false)
			{
				lockedImage.SetActive(false);
				carLockAmtText.SetActive(false);
			}
			if(index == 1 && vehicleLock[index] == true)
			{
				lockedImage.SetActive(true);
				carLockAmtText.SetActive(true);
				carLockAmtText.GetComponent<Text>().text = vehicleAmt[index].ToString();
			}
			else if(index == 1 && vehicleLock[index] == false)
			{
				lockedImage.SetActive(false);
				carLockAmtText.SetActive(false);
			}
			
			if(index == 2 && vehicleLock[index] == true)
			{
				lockedImage.SetActive(true);
				carLockAmtText.SetActive(true);
				carLockAmtText.GetComponent<Text>().text = vehicleAmt[index].ToString();
			}
			else if(index == 2 && vehicleLock[index] == false)
			{
				lockedImage.SetActive(false);
				carLockAmtText.SetActive(false);
			}
			if(index == 3 && vehicleLock[index] == true)
			{
				lockedImage.SetActive(true);
				carLockAmtText.SetActive(true);
				carLockAmtText.GetComponent<Text>().text = vehicleAmt[index].ToString();
			}
			else if(index == 3 && vehicleLock[index] == false)
			{
				lockedImage.SetActive(false);
				carLockAmtText.SetActive(false);
			}
			
			if(index == 4 && vehicleLock[index] == true)
			{
				lockedImage.SetActive(true);
				carLockAmtText.SetActive(true);
				carLockAmtText.GetComponent<Text>().text = vehicleAmt[index].ToString();
			}
			else if(index == 4 && vehicleLock[index] == false)
			{
				lockedImage.SetActive(false);
				carLockAmtText.SetActive(false);
			}
			if(index == 5 && vehicleLock[index] == true)
			{
				lockedImage.SetActive(true);
				carLockAmtText.SetActive(true);
				carLockAmtText.GetComponent<Text>().text = vehicleAmt[index].ToString();
			}
			else if(index == 5 && vehicleLock[index] == false)
			{
				lockedImage.SetActive(false);
				carLockAmtText.SetActive(false);
			}
			
			if(index == 6 && vehicleLock[index] == true)
			{
				lockedImage.SetActive(true);
				carLockAmtText.SetActive(true);
				carLockAmtText.GetComponent<Text>().text = vehicleAmt[index].ToString();
			}
			else if(index == 6 && vehicleLock[index] == false)
			{
				lockedImage.SetActive(false);
				carLockAmtText.SetActive(false);
			}
			if(index == 7 && vehicleLock[index] == true)
			{
				lockedImage.SetActive(true);
				carLockAmtText.SetActive(true);
				carLockAmtText.GetComponent<Text>().text = vehicleAmt[index].ToString();
			}
			else if(index == 7 && vehicleLock[index] == false)
			{
				lockedImage.SetActive(false);
				carLockAmtText.SetActive(false);
			}
			
			if(index == 8 && vehicleLock[index] == true)
			{
				lockedImage.SetActive(true);
				carLockAmtText.SetActive(true);
				carLockAmtText.GetComponent<Text>().text = vehicleAmt[index].ToString();
			}
			else if(index == 8 && vehicleLock[index] == false)
			{
				lockedImage.SetActive(false);
				carLockAmtText.SetActive(false);
			}
			if(index == 9 && vehicleLock[index] == true)
			{
				lockedImage.SetActive(true);
				carLockAmtText.SetActive(true);
				carLockAmtText.GetComponent<Text>().text = vehicleAmt[index].ToString();
			}
			else if(index == 9 && vehicleLock[index] == false)
			{
				lockedImage.SetActive(false);
				carLockAmtText.SetActive(false);
			}
			
			if(index == 10 && vehicleLock[index] == true)
			{
				lockedImage.SetActive(true);
				carLockAmtText.SetActive(true);
				carLockAmtText.GetComponent<Text>().text = vehicleAmt[index].ToString();
			}
			else if(index == 10 && vehicleLock[index] == false)
			{
				lockedImage.SetActive(false);
				carLockAmtText.SetActive(false);
			}
			if(index == 11 && vehicleLock[index] == true)
			{
				lockedImage.SetActive(true);
				carLockAmtText.SetActive(true);
				carLockAmtText.GetComponent<Text>().text = vehicleAmt[index].ToString();
			}
			else if(index == 11 && vehicleLock[index] == false)
			{
				lockedImage.SetActive(false);
				carLockAmtText.SetActive(false);
			}
			
			if(index == 12 && vehicleLock[index] == true)
			{
				lockedImage.SetActive(true);
				carLockAmtText.SetActive(true);
				carLockAmtText.GetComponent<Text>().text = vehicleAmt[index].ToString();
			}
			else if(index == 12 && vehicleLock[index] == false)
			{
				lockedImage.SetActive(false);
				carLockAmtText.SetActive(false);
			}
			if(index == 13 && vehicleLock[index] == true)
			{
				lockedImage.SetActive(true);
				carLockAmtText.SetActive(true);
				carLockAmtText.GetComponent<Text>().text = vehicleAmt[index].ToString();
			}
			else if(index == 13 && vehicleLock[index] == false)
			{
				lockedImage.SetActive(false);
				carLockAmtText.SetActive(false);
			}
		}
	}
	
	/// <summary>
	/// Rebuilds track locks for cups 2 to 5 only, so tracks 0 to 2 keep their current lock.
	/// Bought tracks stay unlocked.
	/// </summary>
	public void BoughtCircuit()
	{
		// Reads the cups with default 0, like Start. Cup1 is not read, which is why tracks 0 to 2
		// are left out.
		int cup2 = PlayerPrefs.GetInt ("Cup2", 0);
		int cup3 = PlayerPrefs.GetInt ("Cup3", 0);
		int cup4 = PlayerPrefs.GetInt ("Cup4", 0);
		int cup5 = PlayerPrefs.GetInt ("Cup5", 0);
		if(cup2 == 0)
		{
			trackLock [3] = true;
			trackLock [4] = true;
			trackLock [5] = true;
		}
		else if(cup2 == 1)
		{
			trackLock [3] = false;
			trackLock [4] = false;
			trackLock [5] = false;
		}
		//CUP3_PURCHASE
		if(cup3 == 0)
		{
			trackLock [6] = true;
			trackLock [7] = true;
			trackLock [8] = true;
		}
		else if(cup3 == 1)
		{
			trackLock [6] = false;
			trackLock [7] = false;
			trackLock [8] = false;
		}
		//CUP4_PURCHASE
		if(cup4 == 0)
		{
			trackLock [9] = true;
			trackLock [10] = true;
			trackLock [11] = true;
		}
		else if(cup4 == 1)
		{
			trackLock [9] = false;
			trackLock [10] = false;
			trackLock [11] = false;
		}
		//CUP5_PURCHASE
		if(cup5 == 0)
		{
			trackLock [12] = true;
			trackLock [13] = true;
			trackLock [14] = true;
			trackLock [15] = true;
			trackLock [16] = true;
		}
		else if(cup5 == 1)
		{
			trackLock [12] = false;
			trackLock [13] = false;
			trackLock [14] = false;
			trackLock [15] = false;
			trackLock [16] = false;
		}
		CheckBoughtTracks();
	}
	
	//CRASH TESTING//
	void AntiCrash()
	{
		
		// Logs the account out and resets FromTour to 1, PlayCrash to 1 and Circuit to 1, then
		// saves. The next launch or a reopened menu therefore reads the single-track values and
		// not those of a tournament or crash route left half finished.
		ManagerAccounts.SetLoggedOut();
		PlayerPrefs.SetInt("FromTour", 1);
		
		
		PlayerPrefs.SetInt("PlayCrash", 1);
		
		PlayerPrefs.SetInt("Circuit", 1);
		
		PlayerPrefs.Save ();
		
		print ("Calling anticrash");
	}
	
	/// <summary>
	/// Only the move into pause (paused true) runs AntiCrash; resuming does nothing.
	/// </summary>
	void OnApplicationPause(bool paused)
	{
		if(paused)
		{
			AntiCrash();
		}
	}
	
	/// <summary>
	/// Also runs on a normal quit, so the same values are stored whichever way the app stops.
	/// </summary>
	void OnApplicationQuit()
	{
		AntiCrash();
	}
	//END CRASH TESTING	//
	
	public void CloseUnlock()
	{
		mNoUnlock.SetActive(false);
	}
	
	public void CloseLoginNotif()
	{
		mLoginNotif.SetActive(false);
	}
	
	public void CloseLoginNotifStart()
	{
		mLoginNotifcationStart.SetActive(false);
	}
	
	/// <summary>
	/// Hides the car-screen lock image and the tournament next button first, because LoadMain does
	/// not touch lockedImage after its early reset.
	/// </summary>
	public void BackToMain()
	{
		lockedImage.SetActive(false);
		mCarNextT.SetActive(false);
		LoadMain();
	}
	
	/// <summary>
	/// A logged-in player goes straight to the tournament screen. Otherwise the stored username and
	/// password on mAccounts are cleared before the login screen opens.
	/// </summary>
	public void LoadLoginTournament()
	{
		bool mLoggedIn = ManagerAccounts.IsLoggedIn();

		if(mLoggedIn == true)
		{
			LoadTournamentUI();
		}
		else if(mLoggedIn == false)
		{
			mAccounts.username = string.Empty;
			mAccounts.password = string.Empty;
			LoadTournamentLogin();
		}
	}

	/// <summary>
	/// Picks one of five star sprites from the best score on the current track, using bands set per
	/// track. Scores up to 1,000 give sprite 0, and the top band gives sprite 4. Example on track
	/// 0: 30,000 is above 25,000 and at most 35,000, so sprite 2 is shown, and 50,000 or more gives
	/// sprite 4. An index above 16 changes nothing.
	/// </summary>
	void GetStarLevel()
	{
		int mScore = mScoresSingle [trackIndex];
		
		
		////////Get Star Level
		
		if(trackIndex == 0)
		{
			if(mScore <= 1000)
			{
				mStarSingleSprite.sprite = mStarSprite2[0];
			}
			else if(mScore > 10000 && mScore <= 25000)
			{
				mStarSingleSprite.sprite = mStarSprite2[1];
			}
			else if(mScore > 25000 && mScore <= 35000)
			{
				mStarSingleSprite.sprite = mStarSprite2[2];
			}
			else if(mScore > 35000 && mScore < 50000)
			{
				mStarSingleSprite.sprite = mStarSprite2[3];
			}
			else if(mScore >= 50000)
			{
				mStarSingleSprite.sprite = mStarSprite2[4];
			}
		}
		else if(trackIndex == 1)
		{
			if(mScore <= 1000)
			{
				mStarSingleSprite.sprite = mStarSprite2[0];
			}
			else if(mScore > 10000 && mScore <= 25000)
			{
				mStarSingleSprite.sprite = mStarSprite2[1];
			}
			else if(mScore > 25000 && mScore <= 45000)
			{
				mStarSingleSprite.sprite = mStarSprite2[2];
			}
			else if(mScore > 45000 && mScore < 60000)
			{
				mStarSingleSprite.sprite = mStarSprite2[3];
			}
			else if(mScore >= 60000)
			{
				mStarSingleSprite.sprite = mStarSprite2[4];
			}
		}
		else if(trackIndex == 2)
		{
			if(mScore <= 1000)
			{
				mStarSingleSprite.sprite = mStarSprite2[0];
			}
			else if(mScore > 10000 && mScore <= 25000)
			{
				mStarSingleSprite.sprite = mStarSprite2[1];
			}
			else if(mScore > 25000 && mScore <= 30000)
			{
				mStarSingleSprite.sprite = mStarSprite2[2];
			}
			else if(mScore > 30000 && mScore < 50000)
			{
				mStarSingleSprite.sprite = mStarSprite2[3];
			}
			else if(mScore >= 50000)
			{
				mStarSingleSprite.sprite = mStarSprite2[4];
			}
		}
		else if(trackIndex == 3)
		{
			if(mScore <= 1000)
			{
				mStarSingleSprite.sprite = mStarSprite2[0];
			}
			else if(mScore > 15000 && mScore <= 20000)
			{
				mStarSingleSprite.sprite = mStarSprite2[1];
			}
			else if(mScore > 20000 && mScore <= 25000)
			{
				mStarSingleSprite.sprite = mStarSprite2[2];
			}
			else if(mScore > 25000 && mScore < 40000)
			{
				mStarSingleSprite.sprite = mStarSprite2[3];
			}
			else if(mScore >= 40000)
			{
				mStarSingleSprite.sprite = mStarSprite2[4];
			}
		}
		else if(trackIndex == 4)
		{
			if(mScore <= 1000)
			{
				mStarSingleSprite.sprite = mStarSprite2[0];
			}
			else if(mScore > 15000 && mScore <= 25000)
			{
				mStarSingleSprite.sprite = mStarSprite2[1];
			}
			else if(mScore > 25000 && mScore <= 35000)
			{
				mStarSingleSprite.sprite = mStarSprite2[2];
			}
			else if(mScore > 35000 && mScore < 45000)
			{
				mStarSingleSprite.sprite = mStarSprite2[3];
			}
			else if(mScore >= 45000)
			{
				mStarSingleSprite.sprite = mStarSprite2[4];
			}
		}
		else if(trackIndex == 5)
		{
			if(mScore <= 1000)
			{
				mStarSingleSprite.sprite = mStarSprite2[0];
			}
			else if(mScore > 15000 && mScore <= 25000)
			{
				mStarSingleSprite.sprite = mStarSprite2[1];
			}
			else if(mScore > 25000 && mScore <= 35000)
			{
				mStarSingleSprite.sprite = mStarSprite2[2];
			}
			else if(mScore > 35000 && mScore < 45000)
			{
				mStarSingleSprite.sprite = mStarSprite2[3];
			}
			else if(mScore >= 45000)
			{
				mStarSingleSprite.sprite = mStarSprite2[4];
			}
		}
		else if(trackIndex == 6)
		{
			if(mScore <= 1000)
			{
				mStarSingleSprite.sprite = mStarSprite2[0];
			}
			else if(mScore > 15000 && mScore <= 35000)
			{
				mStarSingleSprite.sprite = mStarSprite2[1];
			}
			else if(mScore > 35000 && mScore <= 40000)
			{
				mStarSingleSprite.sprite = mStarSprite2[2];
			}
			else if(mScore > 40000 && mScore < 50000)
			{
				mStarSingleSprite.sprite = mStarSprite2[3];
			}
			else if(mScore >= 50000)
			{
				mStarSingleSprite.sprite = mStarSprite2[4];
			}
		}
		else if(trackIndex == 7)
		{
			if(mScore <= 1000)
			{
				mStarSingleSprite.sprite = mStarSprite2[0];
			}
			else if(mScore > 15000 && mScore <= 25000)
			{
				mStarSingleSprite.sprite = mStarSprite2[1];
			}
			else if(mScore > 25000 && mScore <= 35000)
			{
				mStarSingleSprite.sprite = mStarSprite2[2];
			}
			else if(mScore > 35000 && mScore < 45000)
			{
				mStarSingleSprite.sprite = mStarSprite2[3];
			}
			else if(mScore >= 45000)
			{
				mStarSingleSprite.sprite = mStarSprite2[4];
			}
		}
		else if(trackIndex == 8)
		{
			if(mScore <= 1000)
			{
				mStarSingleSprite.sprite = mStarSprite2[0];
			}
			else if(mScore > 20000 && mScore <= 40000)
			{
				mStarSingleSprite.sprite = mStarSprite2[1];
			}
			else if(mScore > 40000 && mScore <= 55000)
			{
				mStarSingleSprite.sprite = mStarSprite2[2];
			}
			else if(mScore > 55000 && mScore < 65000)
			{
				mStarSingleSprite.sprite = mStarSprite2[3];
			}
			else if(mScore >= 65000)
			{
				mStarSingleSprite.sprite = mStarSprite2[4];
			}
		}
		else if(trackIndex == 9)
		{
			if(mScore <= 1000)
			{
				mStarSingleSprite.sprite = mStarSprite2[0];
			}
			else if(mScore > 10000 && mScore <= 25000)
			{
				mStarSingleSprite.sprite = mStarSprite2[1];
			}
			else if(mScore > 25000 && mScore <= 45000)
			{
				mStarSingleSprite.sprite = mStarSprite2[2];
			}
			else if(mScore > 45000 && mScore < 60000)
			{
				mStarSingleSprite.sprite = mStarSprite2[3];
			}
			else if(mScore >= 60000)
			{
				mStarSingleSprite.sprite = mStarSprite2[4];
			}
		}
		else if(trackIndex == 10)
		{
			if(mScore <= 1000)
			{
				mStarSingleSprite.sprite = mStarSprite2[0];
			}
			else if(mScore > 20000 && mScore <= 50000)
			{
				mStarSingleSprite.sprite = mStarSprite2[1];
			}
			else if(mScore > 50000 && mScore <= 65000)
			{
				mStarSingleSprite.sprite = mStarSprite2[2];
			}
			else if(mScore > 65000 && mScore < 70000)
			{
				mStarSingleSprite.sprite = mStarSprite2[3];
			}
			else if(mScore >= 70000)
			{
				mStarSingleSprite.sprite = mStarSprite2[4];
			}
		}
		else if(trackIndex == 11)
		{
			if(mScore <= 1000)
			{
				mStarSingleSprite.sprite = mStarSprite2[0];
			}
			else if(mScore > 20000 && mScore <= 30000)
			{
				mStarSingleSprite.sprite = mStarSprite2[1];
			}
			else if(mScore > 30000 && mScore <= 40000)
			{
				mStarSingleSprite.sprite = mStarSprite2[2];
			}
			else if(mScore > 40000 && mScore < 55000)
			{
				mStarSingleSprite.sprite = mStarSprite2[3];
			}
			else if(mScore >= 55000)
			{
				mStarSingleSprite.sprite = mStarSprite2[4];
			}
		}
		else if(trackIndex == 12)
		{
			if(mScore <= 1000)
			{
				mStarSingleSprite.sprite = mStarSprite2[0];
			}
			else if(mScore > 20000 && mScore <= 35000)
			{
				mStarSingleSprite.sprite = mStarSprite2[1];
			}
			else if(mScore > 35000 && mScore <= 40000)
			{
				mStarSingleSprite.sprite = mStarSprite2[2];
			}
			else if(mScore > 40000 && mScore < 50000)
			{
				mStarSingleSprite.sprite = mStarSprite2[3];
			}
			else if(mScore >= 50000)
			{
				mStarSingleSprite.sprite = mStarSprite2[4];
			}
		}
		else if(trackIndex == 13)
		{
			if(mScore <= 1000)
			{
				mStarSingleSprite.sprite = mStarSprite2[0];
			}
			else if(mScore > 20000 && mScore <= 40000)
			{
				mStarSingleSprite.sprite = mStarSprite2[1];
			}
			else if(mScore > 40000 && mScore <= 50000)
			{
				mStarSingleSprite.sprite = mStarSprite2[2];
			}
			else if(mScore > 50000 && mScore < 60000)
			{
				mStarSingleSprite.sprite = mStarSprite2[3];
			}
			else if(mScore >= 60000)
			{
				mStarSingleSprite.sprite = mStarSprite2[4];
			}
		}
		else if(trackIndex == 14)
		{
			if(mScore <= 1000)
			{
				mStarSingleSprite.sprite = mStarSprite2[0];
			}
			else if(mScore > 20000 && mScore <= 45000)
			{
				mStarSingleSprite.sprite = mStarSprite2[1];
			}
			else if(mScore > 45000 && mScore <= 60000)
			{
				mStarSingleSprite.sprite = mStarSprite2[2];
			}
			else if(mScore > 60000 && mScore < 70000)
			{
				mStarSingleSprite.sprite = mStarSprite2[3];
			}
			else if(mScore >= 70000)
			{
				mStarSingleSprite.sprite = mStarSprite2[4];
			}
		}
		else if(trackIndex == 15)
		{
			if(mScore <= 1000)
			{
				mStarSingleSprite.sprite = mStarSprite2[0];
			}
			else if(mScore > 20000 && mScore <= 25000)
			{
				mStarSingleSprite.sprite = mStarSprite2[1];
			}
			else if(mScore > 25000 && mScore <= 35000)
			{
				mStarSingleSprite.sprite = mStarSprite2[2];
			}
			else if(mScore > 35000 && mScore < 45000)
			{
				mStarSingleSprite.sprite = mStarSprite2[3];
			}
			else if(mScore >= 45000)
			{
				mStarSingleSprite.sprite = mStarSprite2[4];
			}
		}
		else if(trackIndex == 16)
		{
			if(mScore <= 1000)
			{
				mStarSingleSprite.sprite = mStarSprite2[0];
			}
			else if(mScore > 10000 && mScore <= 25000)
			{
				mStarSingleSprite.sprite = mStarSprite2[1];
			}
			else if(mScore > 25000 && mScore <= 45000)
			{
				mStarSingleSprite.sprite = mStarSprite2[2];
			}
			else if(mScore > 45000 && mScore < 60000)
			{
				mStarSingleSprite.sprite = mStarSprite2[3];
			}
			else if(mScore >= 60000)
			{
				mStarSingleSprite.sprite = mStarSprite2[4];
			}
		}
		
		
		
	}


	/// <summary>
	/// Reloads the balance from saveFile and shows it. LoadCar calls this before it switches
	/// screens.
	/// </summary>
	public void RefreshCoins()
	{
		mCoin2 = saveFile.GetInt ("Coins", 0);
		
		coinAmt.text = mCoin2.ToString();
	}
}
