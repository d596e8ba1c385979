/*
 * Clears the menu's isRotating flag when a collider tagged StopRotate enters this trigger.
 */
using UnityEngine;

public class StopRotating : MonoBehaviour {

    public MenuMain menuScript;

    void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("StopRotate"))
        {
            menuScript.isRotating = false;
        }
    }
}
