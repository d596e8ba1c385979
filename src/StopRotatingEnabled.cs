/*
 * Enables the assigned BoxCollider once a collider tagged EnableTrigger enters this trigger.
 */
using UnityEngine;

public class StopRotatingEnabled : MonoBehaviour {

    public BoxCollider myCollider;

    void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("EnableTrigger"))
        {
            myCollider.enabled = true;
        }
    }
}
