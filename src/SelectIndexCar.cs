/*
 * On entering a SelectBox trigger, sends that box's TrackIndex number to MenuMain.index and calls
 * CarShow.
 */
using UnityEngine;

public class SelectIndexCar : MonoBehaviour {

	public MenuMain m_Menu;
	private int m_curSel;

	void OnTriggerEnter(Collider other){

		if (other.CompareTag ("SelectBox")) {
			m_curSel = other.GetComponent<TrackIndex> ().m_Index;
			m_Menu.index = m_curSel;
			m_Menu.CarShow();
		}

	}

}
