/*
 * Activates m_M when the Y key is pressed and never deactivates it.
 */
using UnityEngine;

public class PlaySpriteS : MonoBehaviour {

	public GameObject m_M;

	void Update () {

		if (Input.GetKeyDown(KeyCode.Y)) {
			m_M.SetActive(true);
		}

	}

}
