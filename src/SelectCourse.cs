/*
 * Button handlers that start a race on one of fifteen tracks. Each checks its circuit's lock flag
 * in the shared SelectIndexTrack and, only when it is false, writes the choice to PlayerPrefs and
 * loads the LoadRace scene, so a locked circuit makes the call do nothing.
 */
using UnityEngine;

public class SelectCourse : MonoBehaviour {

	/// <summary>
	/// Supplies m_CircuitLocked, which SelectIndexTrack fills in its Start from saved cup flags;
	/// entries 0 to 4 gate circuits one to five here.
	/// </summary>
	public SelectIndexTrack m_courseSel;

	//CIRCUIT 1
	public void C1_Course1(){

		// The flag is read at click time, so a circuit unlocked through BuyCircuit in this session
		// is playable without reloading.
		if (m_courseSel.m_CircuitLocked [0] == false) {
			// Every handler writes Circuit as 0; only CircuitSelected and SelectedTrack vary.
			PlayerPrefs.SetInt ("Circuit", 0);
			PlayerPrefs.SetInt ("CircuitSelected", 0);
			// Track numbers run across circuits as circuit index times three plus course index,
			// here 0 times 3 plus 0.
			PlayerPrefs.SetInt ("SelectedTrack", 0);
			// The prefs are written first, so they are already stored when LoadRace starts.
			Application.LoadLevel ("LoadRace");
		}

	}

	public void C1_Course2(){
		if (m_courseSel.m_CircuitLocked [0] == false) {
			PlayerPrefs.SetInt ("Circuit", 0);
			PlayerPrefs.SetInt ("CircuitSelected", 0);
			PlayerPrefs.SetInt ("SelectedTrack", 1);
			Application.LoadLevel ("LoadRace");
		}
	}

	public void C1_Course3(){
		if (m_courseSel.m_CircuitLocked [0] == false) {
			PlayerPrefs.SetInt ("Circuit", 0);
			PlayerPrefs.SetInt ("CircuitSelected", 0);
			PlayerPrefs.SetInt ("SelectedTrack", 2);
			Application.LoadLevel ("LoadRace");
		}
	}


	//CIRCUIT 2

	public void C2_Course1(){
		// Circuit 2 uses lock entry 1 and tracks 3 to 5.
		if (m_courseSel.m_CircuitLocked [1] == false) {
			PlayerPrefs.SetInt ("Circuit", 0);
			PlayerPrefs.SetInt ("CircuitSelected", 1);
			PlayerPrefs.SetInt ("SelectedTrack", 3);
			Application.LoadLevel ("LoadRace");
		}
	}

	public void C2_Course2(){
		if (m_courseSel.m_CircuitLocked [1] == false) {
			PlayerPrefs.SetInt ("Circuit", 0);
			PlayerPrefs.SetInt ("CircuitSelected", 1);
			PlayerPrefs.SetInt ("SelectedTrack", 4);
			Application.LoadLevel ("LoadRace");
		}
	}

	public void C2_Course3(){
		if (m_courseSel.m_CircuitLocked [1] == false) {
			PlayerPrefs.SetInt ("Circuit", 0);
			PlayerPrefs.SetInt ("CircuitSelected", 1);
			PlayerPrefs.SetInt ("SelectedTrack", 5);
			Application.LoadLevel ("LoadRace");
		}
	}

	//CIRCUIT 3

	public void C3_Course1(){
		// Circuit 3 uses lock entry 2 and tracks 6 to 8.
		if (m_courseSel.m_CircuitLocked [2] == false) {
			PlayerPrefs.SetInt ("Circuit", 0);
			PlayerPrefs.SetInt ("CircuitSelected", 2);
			PlayerPrefs.SetInt ("SelectedTrack", 6);
			Application.LoadLevel ("LoadRace");
		}
	}

	public void C3_Course2(){
		if (m_courseSel.m_CircuitLocked [2] == false) {
			PlayerPrefs.SetInt ("Circuit", 0);
			PlayerPrefs.SetInt ("CircuitSelected", 2);
			PlayerPrefs.SetInt ("SelectedTrack", 7);
			Application.LoadLevel ("LoadRace");
		}
	}

	public void C3_Course3(){
		if (m_courseSel.m_CircuitLocked [2] == false) {
			PlayerPrefs.SetInt ("Circuit", 0);
			PlayerPrefs.SetInt ("CircuitSelected", 2);
			PlayerPrefs.SetInt ("SelectedTrack", 8);
			Application.LoadLevel ("LoadRace");
		}
	}

	//CIRCUIT 4

	public void C4_Course1(){
		// Circuit 4 uses lock entry 3; for example, C4_Course2 gives 3 times 3 plus 1, track 10.
		if (m_courseSel.m_CircuitLocked [3] == false) {
			PlayerPrefs.SetInt ("Circuit", 0);
			PlayerPrefs.SetInt ("CircuitSelected", 3);
			PlayerPrefs.SetInt ("SelectedTrack", 9);
			Application.LoadLevel ("LoadRace");
		}
	}

	public void C4_Course2(){
		if (m_courseSel.m_CircuitLocked [3] == false) {
			PlayerPrefs.SetInt ("Circuit", 0);
			PlayerPrefs.SetInt ("CircuitSelected", 3);
			PlayerPrefs.SetInt ("SelectedTrack", 10);
			Application.LoadLevel ("LoadRace");
		}
	}

	public void C4_Course3(){
		if (m_courseSel.m_CircuitLocked [3] == false) {
			PlayerPrefs.SetInt ("Circuit", 0);
			PlayerPrefs.SetInt ("CircuitSelected", 3);
			PlayerPrefs.SetInt ("SelectedTrack", 11);
			Application.LoadLevel ("LoadRace");
		}
	}

	//CIRCUIT 5

	public void C5_Course1(){
		// Circuit 5 uses lock entry 4 and tracks 12 to 14, the last of the fifteen.
		if (m_courseSel.m_CircuitLocked [4] == false) {
			PlayerPrefs.SetInt ("Circuit", 0);
			PlayerPrefs.SetInt ("CircuitSelected", 4);
			PlayerPrefs.SetInt ("SelectedTrack", 12);
			Application.LoadLevel ("LoadRace");
		}
	}

	public void C5_Course2(){
		if (m_courseSel.m_CircuitLocked [4] == false) {
			PlayerPrefs.SetInt ("Circuit", 0);
			PlayerPrefs.SetInt ("CircuitSelected", 4);
			PlayerPrefs.SetInt ("SelectedTrack", 13);
			Application.LoadLevel ("LoadRace");
		}
	}

	public void C5_Course3(){
		if (m_courseSel.m_CircuitLocked [4] == false) {
			PlayerPrefs.SetInt ("Circuit", 0);
			PlayerPrefs.SetInt ("CircuitSelected", 4);
			PlayerPrefs.SetInt ("SelectedTrack", 14);
			Application.LoadLevel ("LoadRace");
		}
	}
}
