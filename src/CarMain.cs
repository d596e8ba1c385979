/*
 * Runs one crash-driving level in Unity. Start reads the chosen vehicle and nitro count from
 * PlayerPrefs, activates that vehicle and aims the replay and follow cameras at it. Each Update
 * passes input through the static SendInput to the selected CarControl, recording or replaying
 * throttle and steer through fields shared with ReplayManager2. It also animates the nitro field
 * of view and the combo labels. After startTimerNow, a chain of timers in Update slows time, stops
 * every car, ends the damage camera, reveals traffic-car points one at a time and then scores the
 * run through SaveLoadScore or SaveLoadScoreCircuit, chosen by MenuMain.mScreenVal. Nitro, ad
 * rewards, stars, coins and scene changes are persisted through PlayerPrefs and MenuMain.saveFile.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using KVF;
using UnityEngine.Advertisements;


public class CarMain : MonoBehaviour {

	/// <summary>
	/// SendInput compares this threshold against squared speeds as well as raw values. Against a
	/// squared forward speed it means about 0.447 units per second: a speed of 0.4 squares to 0.16
	/// and counts as stopped.
	/// </summary>
	private static float GEARSPEEDMIN=0.2f;
	private const int counterReset=3;

	public static int counterForAds=counterReset;
	public static int mGo=1;

	public Text speedLabel;
	/// <summary>
	/// Set in Start. The static SendInput reaches the instance through it to read and write
	/// throttlePress, throttleReplay and steerReplay, so it must be assigned before the first
	/// SendInput call.
	/// </summary>
	public static CarMain mMainManager;

	public CarControl[] Cars;

	public CarControl[] TrafficCars;

	public int startupCar;

    public bool reverseRequiresStop = true;

	public CameraControl MainCamera;
	public Camera mMainCameraView;
	public Light MainLight;

    public int m_currentCar;

    CarControl m_Car;
    CarSettings m_CarSettings;
    CarCameras m_CarCameras;
    CarSound m_CarSound;
    ConstantForce m_ConstForce;
    [SerializeField]
    bool m_bBrakeRelease;

	public static float startSpeed;
	/// <summary>
	/// The per-frame values that SendInput stores while ReplayManager2.mRecording is true and reads
	/// back into the controls while it is false.
	/// </summary>
	public float throttleReplay;
	public float throttlePress;
	public float steerReplay;
	public GameObject GAMEOVERPANEL;
	public GameObject m_CircuitOverPanel;
	public CarControl curCarControl;

	public int TOTALSCORE;
	bool startEndTimer;

	public bool STARTED;
	/// <summary>
	/// Set by StopAllCars. While true, SendInput forces canDrive off and the throttle to zero, and
	/// Update hides the main game UI.
	/// </summary>
	public static bool STOPCONTROLLS;

	int indexCount;
	bool allowShowPointsNow;

	bool startTimerNowAction;
	/// <summary>
	/// The end-of-run timers run in sequence in Update: timerNowAction runs down after
	/// startTimerNow, then timerRunOver runs down for 6 seconds, then displayScoreTimer fires every
	/// 0.5 seconds for each traffic car.
	/// </summary>
	float timerRunOver=6f;
	float displayScoreTimer=0.5f;
	public float timerNowAction=1.7f;
	public float slowTime = 0.15f;

	int carindexcounter;


	public GameObject damageCamera;

	public GameObject[] m_Vehicles;
	public SmoothFollowC replay1Smooth;
	public SmoothLookAtC replay2Look;
	public SmoothLookAtC replay3Look;

	public int coinsEarned;
	public GameObject[] m_Stars;

	public static bool nitroPressed;
	public Text nitroText;
	public int nitroAmt;
	Vector3 fireOrigin;
	int currentRace;
	int nextRace;

	float curAddForce;
	public NitroScript[] m_MyNitroFlame;
	int m_NitroUse;
	float slowstopaction = 0.5f;

	public GameObject m_MainGameUI;

	public Color mNitroColor;

	public string CourseNumber;
	public string nextCourse;
	public string curCourse;
	public bool LoadFinishCir;

	public bool differentWhl;
	public bool m_CanNitro=true;
	public bool canCombo=true;

	/// <summary>
	/// Set only from outside this class, apart from the resets here. While false, SendInput leaves
	/// throttlePress and startSpeed at their previous values instead of reading the A button.
	/// </summary>
	public static bool canDrive;
	public static float mSteerValue;
	public float suedoSteer;


	public string mSinglePref;
	ReplayManager2 mReplayMan;

	public static bool mComboOne;
	/// <summary>
	/// Combo counter for the first combo. Update mirrors it into mComboDebug, and the scoring
	/// methods multiply that copy by 2000.
	/// </summary>
	public static int mComboScore;//c1
	public int mComboDebug;
	public static bool comboInit;
	public bool comboInitDebug;
	public Vector3 mComboPos;
	public Transform mComboObject;
	public TextMesh[] mComboTextMesh;
	public GameObject[] mTanker;
	
	public static bool mComboTwo;
	public static int mComboScore2;//c2
	public int mComboDebug2;
	public static bool comboInit2;
	public bool comboInitDebug2;
	public Vector3 mComboPos2;
	public Transform mComboObject2;
	public TextMesh[] mComboTextMesh2;
	
	public animationPlayNitro mNitroAnim;
	GameObject mCameraObject;
	public float viewDistance=10f;
	public float viewHeight=3.5f;
	AudioSource mNitroSource;
	
	public bool hitTanker;
	public bool hitTanker2;
	
	public bool tutLevel;
	
	public Text mNameText;
	public Text mComboScoreText;
	public Text mTankerScore;
	public Text mFinalScore;
	public Text mDamageScore;
	
	/// <summary>
	/// Shown as the lowest star label outside circuit mode 2. It is not used as a scoring
	/// threshold: GetStarsandCoins compares only against mOne to mFour.
	/// </summary>
	int mZero=1000;
	int mComboInt;
	int TankerScore;
	int mDamage;
	
	GameObject mScorePanelMain;
	
	public bool increaseFOV;
	public bool decreaseFOV;

	//TUT 2
	public bool mTut2;
	public TutorialLevel2 mTutLevel2;
	bool didTankerTut;
	
	GameObject mThrottleBtn;
	
	public int nextCircuitCourse;
	bool sentLoadScoresCircuit;
	//tut
	bool sentLoadScores;
	
	public GameObject mFinStars;
	public int mOne;
	public int mTwo;
	public int mThree;
	public int mFour;
	
	Text mCoinEarnedText;
	string path="/saveData.kvf";
	public GameObject mFirstNitro;
	
	public GameObject mCoinObject;
	
	public Text[] mStarRatings;
	
	/// <summary>
	/// The number of nitros awarded to premium players by the last GetStarsandCoins call.
	/// SaveLoadScore shows it in place of the coin count.
	/// </summary>
	int mNitroEarned=1;
	/// <summary>
	/// Latches after the first finished ad in this scene, so HandleShowResult grants the 3-nitro
	/// reward at most once per loaded level.
	/// </summary>
	bool addedN;

	KVFFile saveFile;
	string actPath;

	/// <summary>
	/// The single-race total of tanker bonus, combo score and TOTALSCORE. GetStarsandCoins grades
	/// it and SetHighScore stores it.
	/// </summary>
	[SerializeField] int completeTotalScore;
	/// <summary>
	/// The circuit total, computed the same way as completeTotalScore. FinishCircuit copies it into
	/// the tournament course slot.
	/// </summary>
	[SerializeField] int mAScoreTo;
	public bool cCourse0, cCourse1, cCourse2;
	
	public GameObject mNitroButton;
	public GameObject mNitroBtnCir;

	public CarControl getSelectedCar()
	{
		return Cars[m_currentCar];
	}

	/// <summary>
	/// The throttle button's collider stays disabled until SetThrottle runs, so the A button cannot
	/// be pressed before the level allows it.
	/// </summary>
	void Awake()
	{
		Advertisement.allowPrecache = true;
		Advertisement.Initialize("YOUR_GAME_ID",false);

		mThrottleBtn =GameObject.Find ("AButton");
		mThrottleBtn.GetComponent<BoxCollider> ().enabled = false; 
		canDrive = false; 
		throttlePress = 0f;
		startSpeed = 0f;
		m_CanNitro = true;
	}

	void Start()
	{
		// The KVF save at this path is separate from MenuMain.saveFile, which is the file the coin
		// methods in this class read and write.
		string tempPath = Application.persistentDataPath + path;
		actPath = tempPath;
		saveFile = new KVFFile (tempPath);
		saveFile.Serialize (tempPath, true);

		mCoinEarnedText = GameObject.Find ("EarnedCoins").GetComponent<Text>();

		// Tutorial levels keep whatever time scale was already set. Other levels reset it to
		// normal speed in case the previous scene left it slowed.
		if (!tutLevel){
			Time.timeScale=1f;
		}
		STOPCONTROLLS=false;
		// These combo and tanker statics outlive the scene, so each level start clears what the
		// last run left behind.
		mComboScore=0;
		mComboScore2=0;
		comboInit=false;
		comboInit2=false;
		hitTanker=false;
		hitTanker2=false;
		mComboOne=false;
		mComboTwo=false;
		mNitroSource=GetComponent<AudioSource>();
		mMainManager = this;

		nitroAmt = PlayerPrefs.GetInt("Nitro");
		m_CanNitro=true;
		nitroPressed=false;
		startupCar = PlayerPrefs.GetInt("SelectedVehicle");

		m_currentCar = startupCar;
		damageCamera.GetComponent<damageCamera>().mCarTransform=m_Vehicles[startupCar].transform;

		for(int i=0;i<m_Stars.Length;i++){
			m_Stars[i].SetActive(false);
		}

		// Only the Cars index is clamped here. An out-of-range saved selection then falls back to
		// the last car in Cars.
		if (m_currentCar >= Cars.Length)
			m_currentCar = Cars.Length - 1; // don't crash!

		// set all cars to their default state
		for (int i = 0; i < Cars.Length; i++)
		{
			DisableCar(Cars[i]);
		}
		SelectCar(Cars[m_currentCar]);
		
		// disable all vehicles 
		for (int i = 0; i < m_Vehicles.Length; i++) 
		{
			m_Vehicles[i].SetActive(false);
		}
		
		m_Vehicles[startupCar].SetActive (true);//set current vehicle to active before using it
		curCarControl=m_Vehicles[startupCar].GetComponent<CarControl>();
		// The boost coroutine writes its push onto this ConstantForce, so it must belong to the
		// vehicle that is active.
		m_ConstForce = m_Vehicles[startupCar].GetComponent<ConstantForce>();
		replay1Smooth.target=m_Vehicles[startupCar].transform;
		replay2Look.target=m_Vehicles[startupCar].transform;
		replay3Look.target=m_Vehicles[startupCar].transform;
		m_NitroUse=startupCar;
		mReplayMan=GetComponent<ReplayManager2>();
		GAMEOVERPANEL.SetActive (false);//we need to deactivate the game over panel at start
		// The camera follow distance and height are looked up per vehicle, using the same index as
		// Cars.
		viewHeight=GetComponent<CameraSettings>().mHeight[m_currentCar];
		viewDistance=GetComponent<CameraSettings>().mDistance[m_currentCar];
		mCameraObject=GameObject.Find ("Main Camera");
		mCameraObject.GetComponent<SmoothFollowC>().distance=viewDistance;
		mCameraObject.GetComponent<SmoothFollowC>().height=viewHeight;
		mScorePanelMain=GameObject.Find ("Score_Bg");
		if (mScorePanelMain.activeSelf){
			mScorePanelMain.SetActive (false);
		}
		mMainCameraView=GameObject.Find ("Main Camera").GetComponent<Camera>();
		if (MenuMain.mPREMIUM){
			mNitroButton.SetActive (false);
			mNitroBtnCir.SetActive (false);
		}
	}

	/// <summary>
	/// Coins earned are added to the menu save file unless tutLevel and mTut2 are both true. The
	/// nitro count is saved before the main menu scene replaces this one.
	/// </summary>
	public void LoadMain(){

		int tempCoins=MenuMain.saveFile.GetInt("Coins", 0);
		if (!tutLevel || !mTut2){
			MenuMain.saveFile.SetInt("Coins", tempCoins + coinsEarned);
		}
		PlayerPrefs.SetInt("Nitro", nitroAmt);
		PlayerPrefs.Save ();
		Application.LoadLevel("MainMenu");
	}
	
	/// <summary>
	/// Clears the first-time flag so that later DoNitroAd calls skip the intro panel and go
	/// straight to the ad. The result arrives asynchronously in HandleShowResult.
	/// </summary>
	public void LoadNitroAd(){
		int k=PlayerPrefs.GetInt("FirstNitro", 1);
		if (k==1){
			PlayerPrefs.SetInt("FirstNitro", 0);
		}
		mFirstNitro.SetActive (false);
		
		var options = new ShowOptions { resultCallback = HandleShowResult };
		Advertisement.Show(null, options);
	}
	
	private void HandleShowResult(ShowResult result)
	{
		switch (result)
		{
		case ShowResult.Finished:
			Debug.Log("The ad was successfully shown.");
			// Only a finished ad pays out. Skipped or failed ads only log, and addedN stops a
			// second finished ad in the same scene from paying again.
			int n = nitroAmt;
			if (!addedN){
				//now award nitroes...
				nitroAmt=n+3;
				PlayerPrefs.SetInt("Nitro",nitroAmt);
				addedN=true;
			}
			break;
		case ShowResult.Skipped:
			Debug.Log("The ad was skipped before reaching the end.");
			break;
		case ShowResult.Failed:
			Debug.LogError("The ad failed to be shown.");
			break;
		}
	}


	public void SlowTime(){
		Time.timeScale=slowTime;
	}

    /// <summary>
    /// A boost needs nitro in stock, the m_CanNitro permission and no boost already running. The
    /// stock is spent unless tutLevel and mTut2 are both true.
    /// </summary>
    public void UseNitro() {
		if(m_CanNitro && nitroAmt > 0 && !nitroPressed) {
			if (mTut2){
				mTutLevel2.HideNitro ();
			}
			if(!tutLevel || !mTut2){
            	nitroAmt = nitroAmt - 1;
			}
            StartCoroutine(UsingNitro());
        }
    }

	/// <summary>
	/// Boosts the car for 2 seconds: it pushes along the world Y axis and raises motorMax by 25 and
	/// motorPerformancePeak by 10 while lowering airDrag by 2, then undoes the same amounts.
	/// </summary>
	IEnumerator UsingNitro() {
		increaseFOV=true;
		decreaseFOV=false;
		nitroPressed = true;
		mNitroAnim.mPlay=false;
		mNitroSource.Play ();
		Vector3 forceAdd = new Vector3 (0, -9750, 0);
		m_MyNitroFlame[m_NitroUse].PlayNitro();	

		m_ConstForce.force=forceAdd;
		curCarControl.motorMax = curCarControl.motorMax + 25f;
		curCarControl.motorPerformancePeak = curCarControl.motorPerformancePeak + 10f;
		curCarControl.airDrag = curCarControl.airDrag - 2f;

		// WaitForSeconds runs on scaled time, so while slowTime is in effect, for example 0.15,
		// the boost lasts far longer in real time.
		yield return new WaitForSeconds(2f);
		
		// The undo subtracts exactly what was added, so the car's base values come back only if
		// nothing else changed them during the boost. nitroPressed stops a second boost from
		// overlapping.
		m_ConstForce.force = Vector3.zero;
		curCarControl.motorMax = curCarControl.motorMax - 25f;
		curCarControl.motorPerformancePeak = curCarControl.motorPerformancePeak - 10f;
		curCarControl.airDrag = curCarControl.airDrag + 2f;
		mNitroSource.Stop();
		mNitroAnim.mPlay=true;
		nitroPressed = false;
		increaseFOV=false;
		decreaseFOV=true;
    }

	IEnumerator ComboWait(){
		canCombo=false;
		yield return new WaitForSeconds(0.15f);
		canCombo=true;
	}
	
	void Update() {

		nitroText.text = nitroAmt.ToString();
		// During playback the live axis is ignored, and mSteerValue keeps the replayed value that
		// SendInput wrote on the previous frame.
		if (!ReplayManager2.mInPlayBack) mSteerValue=Input.GetAxis("Horizontal");
		suedoSteer=mSteerValue;
		mComboDebug=mComboScore;
		mComboDebug2=mComboScore2;
		comboInitDebug=comboInit;
		comboInitDebug2=comboInit2;
		
		
		if (Input.GetKeyDown(KeyCode.T)){
			loadLevel ();
		}
		if (mTut2 && hitTanker && !didTankerTut){
			mTutLevel2.DoComboStuff ();
			didTankerTut=true;
		}//tut2
		
		
		// The field of view widens at 10 degrees per scaled second up to 80 while the boost is on,
		// then narrows back to 65. Going from 65 to 80 takes 1.5 seconds.
		if (increaseFOV){
			mMainCameraView.fieldOfView+=Time.deltaTime*10f;
			if (mMainCameraView.fieldOfView>=80f){
				mMainCameraView.fieldOfView=80f;
				increaseFOV=false;
			}
		}
		if (decreaseFOV){
			
			mMainCameraView.fieldOfView-=Time.deltaTime*10f;
			if (mMainCameraView.fieldOfView<=65f){
				mMainCameraView.fieldOfView=65f;
				decreaseFOV=false;
			}
		}
		
		//combo comb1
		if (ReplayManager2.mRecording && mReplayMan.mStartedCrash && comboInit && !comboInit2){
			// A zero position counts as "no combo position yet". Once recording has started a
			// crash, the combo marker floats 4 units above the hit point and every tanker is
			// hidden.
			if (mComboPos != Vector3.zero){
				mComboObject.transform.position=mComboPos+ new Vector3 (0,4f,0);
			}
			if (mTanker!=null){
				for (int i=0;i<mTanker.Length;i++){
					mTanker[i].SetActive (false);
				}
			}
		}else if (ReplayManager2.mRecording && mReplayMan.mStartedCrash && comboInit && comboInit2){
			if (mComboPos2 != Vector3.zero){
				mComboObject2.transform.position=mComboPos2+ new Vector3 (0,4f,0);
			}
			if (mTanker!=null){
				for (int i=0;i<mTanker.Length;i++){
					mTanker[i].SetActive (false);
				}
			}
		}
		
		//text
		if (mComboDebug < 2){
			for (int i=0;i<mComboTextMesh.Length;i++){
				mComboTextMesh[i].GetComponent<Renderer>().enabled=true;
				mComboTextMesh[i].text=string.Empty;
			}
		}else if (mComboDebug >=2 && mComboDebug <=9){
			for (int i=0;i<mComboTextMesh.Length;i++){
				mComboTextMesh[i].GetComponent<Renderer>().enabled=true;
				mComboTextMesh[i].text=mComboDebug.ToString()+"x Combo!";
			}
		}else if (mComboDebug>=10){
			for (int i=0;i<mComboTextMesh.Length;i++){
				mComboTextMesh[i].text="Extreme Combo!";
			}
		}
		
		//text 2
		if (mComboDebug2 < 2){
			for (int i=0;i<mComboTextMesh2.Length;i++){
				mComboTextMesh2[i].GetComponent<Renderer>().enabled=true;
				mComboTextMesh2[i].text=string.Empty;
			}
		}else if (mComboDebug2 >=2 && mComboDebug2 <=9){
			for (int i=0;i<mComboTextMesh2.Length;i++){
				mComboTextMesh2[i].GetComponent<Renderer>().enabled=true;
				mComboTextMesh2[i].text=mComboDebug2.ToString()+"x Combo!";
			}
		}else if (mComboDebug2>=10){
			for (int i=0;i<mComboTextMesh2.Length;i++){
				mComboTextMesh2[i].text="Extreme Combo!";
			}
		}
		
		if (nitroAmt<=0){
			nitroAmt=0;
		}
		// After the cars stop, carindexcounter steps toward TrafficCars.Length, once after 0.5
		// seconds and then every 0.2 seconds.
		if (STOPCONTROLLS){
			m_MainGameUI.SetActive(false);
			slowstopaction-=Time.deltaTime;
			if(slowstopaction<0f && carindexcounter<TrafficCars.Length){
				carindexcounter++;
				slowstopaction=0.2f;
			}
		}

		// This timer counts down in slowed time. Below 0.3 the game returns to normal speed, and
		// below 0 it stops all cars and starts the 6-second end timer.
		if (startTimerNowAction){
			timerNowAction-=Time.deltaTime;
			
			if (timerNowAction<0.3f){
				Time.timeScale=1f;
			}
			if (timerNowAction<0f){
				startTimerNowAction=false;
				timerNowAction=25f;
				
				startEndTimer=true;
				StopAllCars ();

			}
		}

		if (startEndTimer){
			timerRunOver-=Time.deltaTime;
			if (timerRunOver<0f){
				damageCamera.GetComponent<damageCamera>().endCamerAction();
				
				allowShowPointsNow=true;
				Cars[m_currentCar].GetComponent<showPoints>().showPointsNow ();
				startEndTimer=false;
			}
		}
		
		// Reveals one traffic car's points every 0.5 seconds. Once the index passes the last car,
		// recording stops and the run is scored once per scene, through the single-race path for
		// modes 0 and 1 or the circuit path for modes 2 and 3.
		if (allowShowPointsNow){
			
			displayScoreTimer-=Time.deltaTime;
			if (displayScoreTimer<=0f){
				displayScoreTimer=0.5f;
				showPointsNow (indexCount);//use to move through indexes...
				indexCount++;
				if (indexCount >= TrafficCars.Length){
					
					ReplayManager2.mRecording=false;
					if (MenuMain.mScreenVal==1 || MenuMain.mScreenVal==0){
						if (!sentLoadScores){
							SaveLoadScore ();
						}
					}else if (MenuMain.mScreenVal==2 || MenuMain.mScreenVal==3){
						if (!sentLoadScoresCircuit){
							SaveLoadScoreCircuit();
						}
					}
					allowShowPointsNow=false;
				}
			}
		}

		if (!m_CarSettings.externalInput) {
			m_bBrakeRelease = SendInput(m_Car, reverseRequiresStop, m_bBrakeRelease);
			CarControl iCar = getSelectedCar();
			// Only the car's forward and sideways parts of the velocity are kept, so vertical
			// motion does not count. The factor 2.237 converts metres per second to miles per
			// hour, so 10 units per second shows as 22.
			Vector2 v=new Vector2(Vector3.Dot(iCar.GetComponent<Rigidbody>().velocity, iCar.gameObject.transform.forward),
				Vector3.Dot(iCar.GetComponent<Rigidbody>().velocity, iCar.gameObject.transform.right));
			float iSpeed =v.magnitude; 
			speedLabel.text = Mathf.Round(iSpeed * 2.237f).ToString();
		}
	}


	/// <summary>
	/// Modes 0 and 1 use the single-race panel and modes 2 and 3 the circuit panel. Any other mode
	/// shows nothing.
	/// </summary>
	public void ShowGameOverPanel(){
		if (MenuMain.mScreenVal==0 || MenuMain.mScreenVal==1){
			GAMEOVERPANEL.SetActive (true);
		}else if (MenuMain.mScreenVal==2 || MenuMain.mScreenVal==3){
			m_CircuitOverPanel.SetActive(true);
		}

	}
	
	public void HideGameOverPanel(){
		m_MainGameUI.SetActive(false);
		GAMEOVERPANEL.SetActive (false);
		m_CircuitOverPanel.SetActive(false);
		mScorePanelMain.SetActive(false);
	}

	/// <summary>
	/// Steps the selection one car forward or back by the sign of iDir, wrapping at both ends. With
	/// fewer than two cars it does nothing.
	/// </summary>
	void SwitchCar(int iDir)
	{
		if (Cars.Length < 2)
			return;


		// disable current car
		DisableCar(Cars[m_currentCar]);


		// increment/decrement current car
		m_currentCar += (int)Mathf.Sign(iDir);

		// check bounds
		if (m_currentCar < 0)
			m_currentCar = Cars.Length - 1;
		else if (m_currentCar >= Cars.Length)
			m_currentCar = 0;

		// enable new car
		SelectCar(Cars[m_currentCar]);
	}

	void DisableCar(CarControl Car)
	{

		CarCameras iCamera = Car.GetComponent<CarCameras>();
		   
		// disable input to car
		Car.motorInput = 0f;
		Car.brakeInput = 1f;
		CarSettings iSettings = Car.GetComponent<CarSettings>();
		if (iSettings)
			iSettings.bypassABS = true;


	}

	/// <summary>
	/// When a car was already selected, the camera's second target is set to that previous car's
	/// look-at point before the new car replaces it.
	/// </summary>
	void SelectCar(CarControl Car)
	{
		// disable look at for main camera
	

		if (m_Car)
		{
			MainCamera.Target2 = m_CarCameras.CameraLookAtPoint;
		}
		m_Car			= Car;
		m_CarSettings	= Car.GetComponent<CarSettings>();
		m_CarCameras	= Car.GetComponent<CarCameras>();
		m_CarSound		= Car.GetComponent<CarSound>();
	
		// set main camera to follow car
		MainCamera.Target = Car.transform;



		// enable cars
		Car.readUserInput = true;
		m_CarSettings.bypassABS = false;


	}
	
	/// <summary>
	/// Returns the updated brake-release latch, which the caller must pass back in on the next
	/// frame. The latch lets the gear change only after the car has come to rest.
	/// </summary>
	public static bool SendInput(CarControl Car, bool reverseRequiresStop, bool brakeRelease)
	{
		float fSteer = Mathf.Clamp(mSteerValue, -1f, 1f);
		float fVertForward = Mathf.Clamp(Input.GetAxis("Vertical"), 0, 1);
		float fVertBackward = -1f * Mathf.Clamp(Input.GetAxis("Vertical"), -1, 0);
		float fHandbrake = Mathf.Clamp(Input.GetAxis("Jump"), 0, 1);
		
		VCButtonBase iButton = VCButtonBase.GetInstance("A");

		
		//use button press to override speed
		if (canDrive){
			if (iButton.Pressed){
				mMainManager.throttlePress=1f;
				if (nitroPressed){
					startSpeed=2.5f;//smoother drive
				} else {
					startSpeed=1.5f;//smoother drive
				}
			} else {
				mMainManager.throttlePress=0f;
				startSpeed=0f;//smoother drive
			}
		}

		if (ReplayManager2.mRecording){
			mMainManager.throttleReplay=startSpeed;
			mMainManager.steerReplay=fSteer;
		}else{
			startSpeed=mMainManager.throttleReplay;
			fVertForward=mMainManager.throttlePress;
			mSteerValue=mMainManager.steerReplay;
		}


		if (STOPCONTROLLS){
			canDrive = false;
			startSpeed=0f;
		}
		// Whatever came from the axis or the replay, the forward input the car uses is finally
		// taken from startSpeed alone.
		fVertForward = Mathf.Clamp(startSpeed, 0, 1);
		fHandbrake = Mathf.Clamp(Input.GetAxis("Jump"), 0, 1);

		float fForwardSpeed = Vector3.Dot(Car.GetComponent<Rigidbody>().velocity, Car.GetComponent<Rigidbody>().transform.forward);
		float fSideSpeed = Vector3.Dot(Car.GetComponent<Rigidbody>().velocity, Car.GetComponent<Rigidbody>().transform.right);
		float fRotSpeed = Car.GetComponent<Rigidbody>().angularVelocity.magnitude;
		// This holds the squared forward speed, and the line after it squares the side speed in
		// place. Both are then compared with GEARSPEEDMIN.
		float fLateral2 = fForwardSpeed * fForwardSpeed;
		fSideSpeed *= fSideSpeed;

		float fDrive = 0; 
		float fReverse = 0;

		if (reverseRequiresStop)
		{
			// At rest with no pedal pressed, the latch is armed and the gear is set to 0. The next
			// pedal press then picks Drive or Reverse.
			if (fLateral2 < GEARSPEEDMIN && fVertForward == 0 && fVertBackward == 0)
			{
				brakeRelease = true;
				Car.gearInput = 0;
			}

			if (brakeRelease)
			{
				if (fLateral2 < GEARSPEEDMIN)
				{
					if (fVertBackward>0)
						Car.gearInput = (int)EGear.Reverse;
					if (fVertForward>0)
						Car.gearInput = (int)EGear.Drive;
				} else if (fSideSpeed < GEARSPEEDMIN && fRotSpeed < GEARSPEEDMIN)
				{
					// While the car is rolling straight without spinning, a pedal press puts the
					// gear in line with the direction of travel: Drive when moving forward,
					// Reverse when moving backward.
					if (fForwardSpeed > 0 && Car.gearInput <= (int) EGear.Neutral)
					{
						if (fVertForward > 0 || fVertBackward > 0)
						Car.gearInput = (int)EGear.Drive;
					}

					if (fForwardSpeed < 0 && Car.gearInput >= (int) EGear.Neutral)
					{
						if (fVertForward > 0 || fVertBackward > 0)
						Car.gearInput = (int)EGear.Reverse;
					}
				}
			}

			// In a gear below Neutral the pedals swap roles, so backward drives the motor and
			// forward brakes.
			if (Car.gearInput < (int)EGear.Neutral)
			{
				fDrive = fVertBackward;
				fReverse = fVertForward;
			}
			else
			{				
				fDrive = fVertForward;
				fReverse = fVertBackward;		
			}

			// Any braking clears the latch, so the gear stays fixed until the car is at rest
			// again.
			if (fReverse > 0)
				brakeRelease = false;

		} else
		{

			// Without the stop rule, the gear follows forward speed and pedal input directly, and
			// the latch is always cleared.
			if (fForwardSpeed > GEARSPEEDMIN)
			{
				Car.gearInput = (int)EGear.Drive;
					fDrive = fVertForward;
					fReverse = fVertBackward;
			}
			else if (fForwardSpeed <= GEARSPEEDMIN && fVertBackward > GEARSPEEDMIN)
			{                                                                 
				Car.gearInput = (int) EGear.Reverse;
				fDrive = fVertBackward;
				fReverse = 0;	}
			else if (fVertForward > GEARSPEEDMIN && fVertBackward<= 0)
			{
				Car.gearInput = (int) EGear.Drive;
				fDrive = fVertForward;
				fReverse = 0;
			}
			else if (fVertForward > GEARSPEEDMIN)
				Car.gearInput = (int) EGear.Drive;
			else if (fVertBackward > GEARSPEEDMIN)
				Car.gearInput = (int)EGear.Reverse;
			else
				Car.gearInput = (int) EGear.Neutral;

			brakeRelease = false;

		}

		Car.steerInput = fSteer;
		Car.motorInput = fDrive;
		Car.brakeInput = fReverse;
		Car.handbrakeInput = fHandbrake;


		return brakeRelease;
	}
	
	/// <summary>
	/// Starts the end-of-run sequence. Because time is slowed first, the 1.7-second countdown in
	/// Update plays out in slow motion.
	/// </summary>
	public void startTimerNow(){
		STARTED=true;
		Time.timeScale=slowTime;
		startTimerNowAction=true;
	}

	public void StopAllCars(){
		STOPCONTROLLS=true;
		startSpeed=0f;

	}

	/// <summary>
	/// Entries that are null are skipped. The index must be within TrafficCars, because Update
	/// advances it up to TrafficCars.Length minus one.
	/// </summary>
	public void showPointsNow(int index){
		if((TrafficCars[index]!=null)){
			TrafficCars[index].GetComponent<showPoints>().showPointsNow ();
		}
	}

	public void SetThrottle(){
		mThrottleBtn.GetComponent<BoxCollider> ().enabled = true;
	}
	
	/// <summary>
	/// Coins are banked before the scene reloads, again skipped only when tutLevel and mTut2 are
	/// both true. The T key in Update also calls this.
	/// </summary>
	public void loadLevel(){
		
		if (coinsEarned>0){
			int tempCoins=MenuMain.saveFile.GetInt("Coins", 0);
			if (!tutLevel || !mTut2){
				MenuMain.saveFile.SetInt("Coins", tempCoins + coinsEarned);
			}
		}
		
		canDrive=false;
		Application.LoadLevel(Application.loadedLevel);
	}
	
	/// <summary>
	/// Both branches store the tanker, combo and damage sum under the CourseNumber key. In
	/// tournament mode 3, mAScoreTo goes into whichever course flag is set. LoadFinishCir then
	/// chooses between the circuit results scene and loading the next track, which is stored as
	/// SelectedTrack.
	/// </summary>
	public void FinishCircuit(){
		mGo=1;
		if (LoadFinishCir){
			int iScore = TankerScore+mComboInt+mDamage;
			PlayerPrefs.SetInt(CourseNumber, iScore);
			PlayerPrefs.SetInt("FinalScore",TOTALSCORE);
			PlayerPrefs.SetString("CourseName", curCourse);
			PlayerPrefs.Save ();
		
			if (MenuMain.mScreenVal==3){
			if (cCourse0){
				MenuMain.mTourneCourse_0=mAScoreTo;
					print(MenuMain.mTourneCourse_0);
				}else if (cCourse1){
					MenuMain.mTourneCourse_1=mAScoreTo;
					print(MenuMain.mTourneCourse_1);
				}else if (cCourse2){
					MenuMain.mTourneCourse_2=mAScoreTo;
					print(MenuMain.mTourneCourse_2);
				}
			}
			Application.LoadLevel("CircuitFinish");
		}else{
			int iScore = TankerScore+mComboInt+mDamage;
			
			
			PlayerPrefs.SetInt(CourseNumber, iScore);
			PlayerPrefs.SetString("NextCourse", nextCourse);
			PlayerPrefs.SetInt("FinalScore",TOTALSCORE);
			PlayerPrefs.SetString("CourseName", curCourse);	
			
			//change level
			PlayerPrefs.SetInt("SelectedTrack", nextCircuitCourse);
			PlayerPrefs.Save ();
			
			if (MenuMain.mScreenVal==3){
				if (cCourse0){
					MenuMain.mTourneCourse_0=mAScoreTo;
					print(MenuMain.mTourneCourse_0);
				}else if (cCourse1){
					MenuMain.mTourneCourse_1=mAScoreTo;
					print(MenuMain.mTourneCourse_1);
				}else if (cCourse2){
					MenuMain.mTourneCourse_2=mAScoreTo;
					print(MenuMain.mTourneCourse_2);
				}
			}
			
			Application.LoadLevel("LoadRace");
		}
	}

	/// <summary>
	/// On pause, the same flags are written as on quit, the stored login keys are removed, and
	/// everything is saved at once.
	/// </summary>
	void OnApplicationPause(bool paused){
		if (paused){
			PlayerPrefs.SetInt("FromTour", 1);
			PlayerPrefs.SetInt("LoggedIn",1);
			PlayerPrefs.DeleteKey ("LogUser");
			PlayerPrefs.DeleteKey ("LogPass");
			PlayerPrefs.SetInt("PlayCrash", 1);
			PlayerPrefs.SetInt("Circuit", 1);
			PlayerPrefs.Save();
			print ("Paused");
		}
	}


	void OnApplicationQuit(){
		
		PlayerPrefs.SetInt("FromTour", 1);
		PlayerPrefs.SetInt("LoggedIn",1);
		PlayerPrefs.Save();
		PlayerPrefs.DeleteKey ("LogUser");
		PlayerPrefs.DeleteKey ("LogPass");
		PlayerPrefs.SetInt("PlayCrash", 1);
		PlayerPrefs.SetInt("Circuit", 1);
		print ("Paused");
	}
	
	//tut


	public void LoadMainMenuTut(){

		int tempCoins=MenuMain.saveFile.GetInt("Coins", 0);
		if (!tutLevel || !mTut2){
			MenuMain.saveFile.SetInt("Coins", tempCoins + coinsEarned);
		}

		PlayerPrefs.Save ();
		Application.LoadLevel("MainMenu");
	}
	
	/// <summary>
	/// Scores a circuit race. Non-premium tutorial runs show 250 coins and other runs show none. No
	/// star is shown, and the total goes to mAScoreTo.
	/// </summary>
	void SaveLoadScoreCircuit(){
		
		if (!MenuMain.mPREMIUM){
			if (tutLevel || mTut2){
				mCoinEarnedText.text="250";
			}else{
				mCoinEarnedText.text=string.Empty;
			}
		}else{
			mCoinEarnedText.text = string.Empty;
		}
		
		mCoinObject.GetComponent<Text>().text=string.Empty;
		
		for(int i=0;i<m_Stars.Length;i++){
			m_Stars[i].SetActive(false);
		}
		
		PlayerPrefs.SetInt("FinalScore", TOTALSCORE);
		if (comboInit){
			// Each combo hit is worth 2000 points, so a 3x combo adds 6000.
			PlayerPrefs.SetInt ("ComboScore", mComboDebug*2000);
		}else{
			PlayerPrefs.SetInt ("ComboScore", 0);
		}
		if (hitTanker){
			//successful hit
			PlayerPrefs.SetInt ("HitTanker", 0);
		}else{
			//failed hit
			PlayerPrefs.SetInt ("HitTanker", 1);
		}
		
		if (hitTanker2){
			//successful hit
			PlayerPrefs.SetInt ("HitTanker2", 0);
		}else{
			//failed hit
			PlayerPrefs.SetInt ("HitTanker2", 1);
		}
		
		PlayerPrefs.SetString("CourseName", curCourse);	
		
		
		// The scores just written to PlayerPrefs are read back at once to fill the labels.
		mGo=0;
		mComboInt=PlayerPrefs.GetInt("ComboScore");
		mDamage=PlayerPrefs.GetInt("FinalScore");
		mComboScoreText.text=mComboInt.ToString();
		mNameText.text=PlayerPrefs.GetString("CourseName");
		mDamageScore.text=mDamage.ToString();
		
		if (PlayerPrefs.GetInt("HitTanker")==0){
			TankerScore=2000;
		}else if (PlayerPrefs.GetInt("HitTanker")==1){
			TankerScore=0;
		}
		mTankerScore.text=TankerScore.ToString();
		mFinalScore.text=(TankerScore+mComboInt+mDamage).ToString();
		
		mAScoreTo=TankerScore+mComboInt+mDamage;
		
		mScorePanelMain.SetActive(true);
		
		m_CircuitOverPanel.SetActive (true);
		ChangeStarCircuitValues ();
		if (MenuMain.mPREMIUM){
			mCoinObject.GetComponent<Text>().text=string.Empty;
			mCoinEarnedText.text=string.Empty;
		}
		
		PlayerPrefs.SetInt("Nitro", nitroAmt);
		// The combo and tanker statics are cleared once the circuit score is stored, so the next
		// race in the circuit starts from zero.
		mComboScore=0;
		mComboScore2=0;
		comboInit=false;
		comboInit2=false;
		hitTanker=false;
		hitTanker2=false;
		mComboOne=false;
		mComboTwo=false;
		
		PlayerPrefs.Save();
	}
	
	/// <summary>
	/// Scores a single race. For example, TOTALSCORE 12000 with a 3x combo (6000) and a tanker hit
	/// (2000) gives 20000. That total then decides the stars, the coins and whether the stored high
	/// score is replaced.
	/// </summary>
	void SaveLoadScore(){
		PlayerPrefs.SetInt("FinalScore", TOTALSCORE);
		if (comboInit){
			PlayerPrefs.SetInt ("ComboScore", mComboDebug*2000);
		}else{
			PlayerPrefs.SetInt ("ComboScore", 0);
		}
		if (hitTanker){
			//successful hit
			PlayerPrefs.SetInt ("HitTanker", 0);
		}else{
			//failed hit
			PlayerPrefs.SetInt ("HitTanker", 1);
		}
		
		if (hitTanker2){
			//successful hit
			PlayerPrefs.SetInt ("HitTanker2", 0);
		}else{
			//failed hit
			PlayerPrefs.SetInt ("HitTanker2", 1);
		}
		
		PlayerPrefs.SetString("CourseName", curCourse);	
		
		
		mGo=0;
		mComboInt=PlayerPrefs.GetInt("ComboScore");
		mDamage=PlayerPrefs.GetInt("FinalScore");
		mComboScoreText.text=mComboInt.ToString();
		mNameText.text=PlayerPrefs.GetString("CourseName");
		mDamageScore.text=mDamage.ToString();
		
		if (PlayerPrefs.GetInt("HitTanker")==0){
			TankerScore=2000;
		}else if (PlayerPrefs.GetInt("HitTanker")==1){
			TankerScore=0;
		}
		mTankerScore.text=TankerScore.ToString();
		mFinalScore.text=(TankerScore+mComboInt+mDamage).ToString();
		
		completeTotalScore=TankerScore+mComboInt+mDamage;
		
		mScorePanelMain.SetActive(true);
		
		GAMEOVERPANEL.SetActive (true);
		
		GetStarsandCoins ();
		// Premium players see the nitros earned instead of the coin count.
		mCoinEarnedText.text=coinsEarned.ToString();
		SetHighScore();//this we check if 0 before setting highscore
		if (MenuMain.mPREMIUM){
			mCoinObject.GetComponent<Text>().text="Nitros earned:";
			mCoinEarnedText.text=mNitroEarned.ToString();
		}
		
		
		PlayerPrefs.Save();
	}
	
	/// <summary>
	/// Grades completeTotalScore against the rising thresholds mOne to mFour and lights exactly one
	/// of the first five stars. With mOne 5000 and mTwo 10000, a score of 7000 lights star 1 and
	/// earns 1000 coins. Premium players also gain 1, 2 or 3 nitros.
	/// </summary>
	void GetStarsandCoins(){
		ChangeStarCircuitValues ();
		
		if (completeTotalScore<mOne){
			coinsEarned=500;
			for (int i=0;i<m_Stars.Length;i++){
				m_Stars[i].SetActive(false);
			}
			// m_Stars must hold at least five entries, because the grades index 0 to 4 directly.
			m_Stars[0].SetActive(true);
			if (MenuMain.mPREMIUM){
				int tempNitro=nitroAmt;
				nitroAmt=tempNitro+1;
				PlayerPrefs.SetInt("Nitro", nitroAmt);
				mNitroEarned=1;
			}
		}else if (completeTotalScore >= mOne && completeTotalScore< mTwo){
			coinsEarned=1000;
			for (int i=0;i<m_Stars.Length;i++){
				m_Stars[i].SetActive(false);
			}
			m_Stars[1].SetActive(true);
			if (MenuMain.mPREMIUM){
				int tempNitro=nitroAmt;
				nitroAmt=tempNitro+2;
				PlayerPrefs.SetInt("Nitro", nitroAmt);
				mNitroEarned=2;
			}
		}else if (completeTotalScore>=mTwo && completeTotalScore < mThree){
			coinsEarned=1500;
			for (int i=0;i<m_Stars.Length;i++){
				m_Stars[i].SetActive(false);
			}
			m_Stars[2].SetActive(true);
			if (MenuMain.mPREMIUM){
				int tempNitro=nitroAmt;
				nitroAmt=tempNitro+3;
				PlayerPrefs.SetInt("Nitro", nitroAmt);
				mNitroEarned=3;
			}
		}else if (completeTotalScore>= mThree && completeTotalScore< mFour){
			coinsEarned=2000;
			for (int i=0;i<m_Stars.Length;i++){
				m_Stars[i].SetActive(false);
			}
			m_Stars[3].SetActive(true);
			if (MenuMain.mPREMIUM){
				int tempNitro=nitroAmt;
				nitroAmt=tempNitro+3;
				PlayerPrefs.SetInt("Nitro", nitroAmt);
				mNitroEarned=3;
			}
		}else if (completeTotalScore>=mFour){
			coinsEarned=2500;
			for (int i=0;i<m_Stars.Length;i++){
				m_Stars[i].SetActive(false);
			}
			m_Stars[4].SetActive(true);
			if (MenuMain.mPREMIUM){
				int tempNitro=nitroAmt;
				nitroAmt=tempNitro+3;
				PlayerPrefs.SetInt("Nitro", nitroAmt);
				mNitroEarned=3;
			}
		}
		
	}
	
	/// <summary>
	/// The FirstNitro flag defaults to 1 when the key is missing. The first time, only the intro
	/// panel is shown; after LoadNitroAd has cleared the flag, the ad plays at once.
	/// </summary>
	public void DoNitroAd(){
	int k=PlayerPrefs.GetInt("FirstNitro", 1);
	if (k==1){
		mFirstNitro.SetActive (true);
	}else{
		LoadNitroAd();
	}
}

	/// <summary>
	/// In mode 2 the star labels come from fixed tables per CircuitSelected value from 0 to 5, and
	/// other values leave the labels unchanged. These labels are display only, because
	/// GetStarsandCoins grades against mOne to mFour.
	/// </summary>
	void ChangeStarCircuitValues(){
		if (MenuMain.mScreenVal==2){
			int tempC2= PlayerPrefs.GetInt("CircuitSelected");
			if (tempC2==0){
				mStarRatings[0].text="1,000";
				mStarRatings[1].text="5,000";
				mStarRatings[2].text="35,000";
				mStarRatings[3].text="75,000";
				mStarRatings[4].text="100,000";
			}else if (tempC2==1){
				mStarRatings[0].text="5,000";
				mStarRatings[1].text="30,000";
				mStarRatings[2].text="50,000";
				mStarRatings[3].text="80,000";
				mStarRatings[4].text="110,000";
			}else if (tempC2==2){
				mStarRatings[0].text="5,000";
				mStarRatings[1].text="40,000";
				mStarRatings[2].text="90,000";
				mStarRatings[3].text="120,000";
				mStarRatings[4].text="150,000";
			}else if (tempC2==3){
				mStarRatings[0].text="5,000";
				mStarRatings[1].text="60,000";
				mStarRatings[2].text="115,000";
				mStarRatings[3].text="145,000";
				mStarRatings[4].text="170,000";
			}else if (tempC2==4){
				mStarRatings[0].text="5,000";
				mStarRatings[1].text="60,000";
				mStarRatings[2].text="110,000";
				mStarRatings[3].text="145,000";
				mStarRatings[4].text="170,000";
			}
			else if (tempC2==5){
				mStarRatings[0].text="500";
				mStarRatings[1].text="1,000";
				mStarRatings[2].text="1,500";
				mStarRatings[3].text="2,000";
				mStarRatings[4].text="2,500";
			}
		}else{
			mStarRatings[0].text=mZero.ToString();
			mStarRatings[1].text=mOne.ToString();
			mStarRatings[2].text=mTwo.ToString();
			mStarRatings[3].text=mThree.ToString();
			mStarRatings[4].text=mFour.ToString();
		}
	}

	/// <summary>
	/// Replaces the stored best for mSinglePref only when some coins were earned and the new total
	/// is strictly higher. A missing key counts as 0.
	/// </summary>
	void SetHighScore(){
		if (coinsEarned>0){
		int tempScore=PlayerPrefs.GetInt(mSinglePref, 0);
		if (completeTotalScore>tempScore){
			PlayerPrefs.SetInt(mSinglePref, completeTotalScore);
			PlayerPrefs.Save();
		}
		}
	}

}
