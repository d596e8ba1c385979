using UnityEngine;

public class SetCrashStuff : MonoBehaviour {

	// Use this for initialization
	void Start () {

        // Stores circuit 2 in PlayerPrefs and clears CarMain.mGo when the scene starts.
        PlayerPrefs.SetInt("Circuit", 2);
        CarMain.mGo = 0;
	}
}
