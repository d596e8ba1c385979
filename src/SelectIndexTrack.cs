/*
 * Drives the circuit selection screen. Start restores each circuit's locked or unlocked look from
 * saved cup flags, a trigger picks the circuit the selector touches, and the Buy handlers spend
 * coins to unlock one. The parallel arrays share one index per circuit and are read up to index 6,
 * so each needs at least seven entries. A purchase passes through mCurUnlockSel, which a Buy
 * handler sets and BuyCircuit and its coroutine then read.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class SelectIndexTrack : MonoBehaviour {

	public MenuMain m_Menu;
	public int m_curSel;
	/// <summary>
	/// True means the circuit cannot be raced; set in Start from saved flags and cleared by
	/// BuyCircuit.
	/// </summary>
	public bool[] m_CircuitLocked;
	public GameObject[] m_Locked;
	public Text m_CircuitName;
	public string[] m_cirName;
	public GameObject[] m_CircuitS;
	
	public MenuMain m_Main;

	/// <summary>
	/// Coin cost per circuit, shown as text on locked entries.
	/// </summary>
	public int[] m_CircuitPrice;
	public GameObject[] m_LockCup;
	public Text[] m_CirLockPrice;

	public GameObject[] m_BuyCirCtn;
	public GameObject[] ScoreShow;
	public Image[] m_Stars;

	public GameObject mRatePanel;

	void Start () {

		// Each cup flag is 0 for locked and 1 for unlocked; any other value leaves that circuit's
		// UI and lock flag as the scene set them.
		int c1_t1 = PlayerPrefs.GetInt ("Cup1", 0);
		int c2_t1 = PlayerPrefs.GetInt ("Cup2", 0);
		int c3_t1 = PlayerPrefs.GetInt ("Cup3", 0);
		int c4_t1 = PlayerPrefs.GetInt ("Cup4", 0);
		int c5_t1 = PlayerPrefs.GetInt ("Cup5", 0);
		int c_prac = PlayerPrefs.GetInt ("Cup6", 0);

		print (c4_t1);

		if (c1_t1 == 0) {
			m_CirLockPrice [0].enabled = true;
			m_CirLockPrice [0].text = m_CircuitPrice [0].ToString ();
			m_LockCup [0].SetActive (true);
			m_BuyCirCtn [0].SetActive (true);
			m_CircuitLocked [0] = true;
			m_Stars [0].enabled = false;
			ScoreShow [0].SetActive (false);
		} else if (c1_t1 == 1) {
			m_CirLockPrice [0].enabled = false;
			m_LockCup [0].SetActive (false);
			m_BuyCirCtn [0].SetActive (false);
			m_CircuitLocked [0] = false;
			m_Stars [0].enabled = true;
			ScoreShow [0].SetActive (true);
		}

		if (c2_t1 == 0) {
			m_CirLockPrice [1].enabled = true;
			m_CirLockPrice [1].text = m_CircuitPrice [1].ToString ();
			m_LockCup [1].SetActive (true);
			m_BuyCirCtn [1].SetActive (true);
			m_CircuitLocked [1] = true;
			m_Stars [1].enabled = false;
			ScoreShow [1].SetActive (false);
		} else if (c2_t1 == 1) {
			m_CirLockPrice [1].enabled = false;
			m_LockCup [1].SetActive (false);
			m_BuyCirCtn [1].SetActive (false);
			m_CircuitLocked [1] = false;
			m_Stars [1].enabled = true;
			ScoreShow [1].SetActive (true);
		}

		if (c3_t1 == 0) {
			m_CirLockPrice [2].enabled = true;
			m_CirLockPrice [2].text = m_CircuitPrice [2].ToString ();
			m_LockCup [2].SetActive (true);
			m_BuyCirCtn [2].SetActive (true);
			m_CircuitLocked [2] = true;
			m_Stars [2].enabled = false;
			ScoreShow [2].SetActive (false);
		} else if (c3_t1 == 1) {
			m_CirLockPrice [2].enabled = false;
			m_LockCup [2].SetActive (false);
			m_BuyCirCtn [2].SetActive (false);
			m_CircuitLocked [2] = false;
			m_Stars [2].enabled = true;
			ScoreShow [2].SetActive (true);
		}
		if (c4_t1 == 0) {
			m_CirLockPrice [3].enabled = true;
			m_CirLockPrice [3].text = m_CircuitPrice [3].ToString ();
			m_LockCup [3].SetActive (true);
			m_BuyCirCtn [3].SetActive (true);
			m_CircuitLocked [3] = true;
			m_Stars [3].enabled = false;
			ScoreShow [3].SetActive (false);
		} else if (c4_t1 == 1) {
			m_CirLockPrice [3].enabled = false;
			m_LockCup [3].SetActive (false);
			m_BuyCirCtn [3].SetActive (false);
			m_CircuitLocked [3] = false;
			m_Stars [3].enabled = true;
			ScoreShow [3].SetActive (true);
		}
		if (c5_t1 == 0) {
			m_CirLockPrice [4].enabled = true;
			m_CirLockPrice [4].text = m_CircuitPrice [4].ToString ();
			m_LockCup [4].SetActive (true);
			m_BuyCirCtn [4].SetActive (true);
			m_CircuitLocked [4] = true;
			m_Stars [4].enabled = false;
			ScoreShow [4].SetActive (false);
		} else if (c5_t1 == 1) {
			m_CirLockPrice [4].enabled = false;
			m_LockCup [4].SetActive (false);
			m_BuyCirCtn [4].SetActive (false);
			m_CircuitLocked [4] = false;
			m_Stars [4].enabled = true;
			ScoreShow [4].SetActive (true);
		}
		// Cup6 drives index 6, not 5; Start leaves index 5 untouched.
		if (c_prac == 0) {
			m_CirLockPrice [6].enabled = true;
			m_CirLockPrice [6].text = m_CircuitPrice [6].ToString ();
			m_LockCup [6].SetActive (true);
			m_BuyCirCtn [6].SetActive (true);
			m_CircuitLocked [6] = true;
			m_Stars [6].enabled = false;
			ScoreShow [6].SetActive (false);
		} else if (c_prac == 1) {
			m_CirLockPrice [6].enabled = false;
			m_LockCup [6].SetActive (false);
			m_BuyCirCtn [6].SetActive (false);
			m_CircuitLocked [6] = false;
			m_Stars [6].enabled = true;
			ScoreShow [6].SetActive (true);
		}

		// Premium hides every buy button and price but leaves m_CircuitLocked and the lock icons
		// as set above.
		if (MenuMain.mPREMIUM) {
			for (int i = 0; i < m_BuyCirCtn.Length; i++) {
				m_BuyCirCtn [i].SetActive (false);
			}
			for (int i = 0; i < m_CirLockPrice.Length; i++) {
				m_CirLockPrice [i].enabled = false;
			}
		}
	}


	void OnTriggerEnter(Collider other){

		// Only colliders tagged SelectBox count; their TrackIndex number becomes the selected
		// circuit for the menu and the shown name.
		if (other.CompareTag ("SelectBox")) {
			m_curSel = other.GetComponent<TrackIndex> ().m_Index;
			m_Menu.circuitSel = m_curSel;
			m_CircuitName.text = m_cirName [m_curSel];

			// Hides every circuit panel before showing the selected one, so exactly one stays
			// active.
			for (int i = 0; i < m_CircuitS.Length; i++) {
				m_CircuitS [i].SetActive (false);
			}
			m_CircuitS [m_curSel].SetActive (true);
		}

	}

	/// <summary>
	/// Circuit index of the pending purchase, written by a Buy handler and read by BuyCircuit and
	/// DoUnlockCarAnim.
	/// </summary>
	int mCurUnlockSel;

	public void Buy0(){
		mCurUnlockSel = 0;
		BuyCircuit ();
	}
	public void Buy1(){
		mCurUnlockSel = 1;
		BuyCircuit ();
	}
	public void Buy2(){
		mCurUnlockSel = 2;
		BuyCircuit ();
	}
	public void Buy3(){
		mCurUnlockSel = 3;
		BuyCircuit ();
	}
	public void Buy4(){
		mCurUnlockSel = 4;
		BuyCircuit ();
	}
	public void Buy5(){
		mCurUnlockSel = 5;
		BuyCircuit ();
	}

	/// <summary>
	/// Plays the unlock animation on the bought circuit's buy container and hides it after 1.5
	/// seconds; mCurUnlockSel is read again after the wait, so the container hidden is the one the
	/// field names at that moment.
	/// </summary>
	IEnumerator DoUnlockCarAnim(){
		print ("Doing Anim");
		m_BuyCirCtn [mCurUnlockSel].GetComponent<animationPlayDemand> ().GetImage ();
		m_BuyCirCtn [mCurUnlockSel].GetComponent<animationPlayDemand> ().DoAnim ();
		yield return new WaitForSeconds (1.5f);
		m_BuyCirCtn [mCurUnlockSel].SetActive (false);
	}

	public void BuyCircuit () {
		// Coins live in MenuMain.saveFile, while the cup flags go to PlayerPrefs.
		int curCoins = MenuMain.saveFile.GetInt ("Coins", 0);
		// For example, 250 coins against a price of 200 passes and saves 50; 150 coins would open
		// the no-unlock prompt instead.
		if (curCoins >= m_CircuitPrice [mCurUnlockSel]) {
			curCoins = curCoins - m_CircuitPrice [mCurUnlockSel];
			MenuMain.saveFile.SetInt ("Coins", curCoins);
			m_CircuitLocked [mCurUnlockSel] = false;
			m_Locked [mCurUnlockSel].SetActive (false);
			m_CirLockPrice [mCurUnlockSel].enabled = false;
			m_LockCup [mCurUnlockSel].SetActive (false);

			// The saved cup flag keeps the unlock for the next Start; unlocking index 2 also opens
			// the rate panel.
			if (mCurUnlockSel == 0) {
				PlayerPrefs.SetInt ("Cup1", 1);
			} else if (mCurUnlockSel == 1) {
				PlayerPrefs.SetInt ("Cup2", 1);
			} else if (mCurUnlockSel == 2) {
				PlayerPrefs.SetInt ("Cup3", 1);
				mRatePanel.SetActive (true);
			} else if (mCurUnlockSel == 3) {
				PlayerPrefs.SetInt ("Cup4", 1);
			} else if (mCurUnlockSel == 4) {
				PlayerPrefs.SetInt ("Cup5", 1);
			} else if (mCurUnlockSel == 5) {
				PlayerPrefs.SetInt ("Cup5", 1);
			} else if (mCurUnlockSel == 6) {
				PlayerPrefs.SetInt ("Cup6", 1);
			}


			// Refreshes the coin display after the deduction, then starts the animation.
			m_Main.RefreshCoins ();
			StartCoroutine (DoUnlockCarAnim ());
			print ("Started");
		} else {
			print ("Not enough");
			m_Main.NoUnlockOpen ();
		}
		// Runs whether or not the purchase succeeded.
		m_Main.BoughtCircuit ();
	}

	/// <summary>
	/// Closes the panel that buying index 2 opens.
	/// </summary>
	public void HideRatePanel () {
		mRatePanel.SetActive (false);
	}
}
