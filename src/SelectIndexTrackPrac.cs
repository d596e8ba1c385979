/*
 * On entering a SelectBox trigger, stores that box's TrackIndex number as MenuMain.trackIndex.
 */
using UnityEngine;

public class SelectIndexTrackPrac : MonoBehaviour {

	public MenuMain m_Menu;
	private int m_curSel;
	
	void OnTriggerEnter(Collider other){

		if (other.CompareTag ("SelectBox")) {
			m_curSel = other.GetComponent<TrackIndex> ().m_Index;
			m_Menu.trackIndex = m_curSel;
		}
		
	}

}
