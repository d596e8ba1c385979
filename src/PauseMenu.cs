/*
 * Shows or hides the pauseObj overlay from a bool flag, and loads the MainMenu scene on request.
 */
using UnityEngine;

public class PauseMenu : MonoBehaviour {

	private bool m_Paused;
	public GameObject pauseObj;

	public void Paused(){
		m_Paused = !m_Paused;

		ChangePause ();
	}

	void ChangePause () {
		if (m_Paused) {
			pauseObj.SetActive(true);
		} else {
			pauseObj.SetActive(false);
		}
	}

	/// <summary>
	/// Does nothing when already unpaused.
	/// </summary>
	public void UnPause () {
		if (m_Paused) {
			m_Paused = false;
			pauseObj.SetActive(false);
		}
	}

	public void LoadMainMenu(){
		Application.LoadLevel ("MainMenu");
	}

}
