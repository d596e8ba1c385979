using UnityEngine;

public class detachOnImpact : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnCollisionEnter(Collision collision)
    {
        removeMeFromParent();
    }

    /// <summary>
    /// Unparents this object. It keeps its world position and from then on moves on its own.
    /// </summary>
    public void removeMeFromParent()
    {
        Debug.Log("here");
        this.transform.parent = null;
    }
}
