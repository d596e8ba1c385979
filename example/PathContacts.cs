using UnityEngine;

/// <summary>
/// The host's part of the physics for the traffic movers: when a mover reaches one of its path
/// points it gets OnTriggerEnter with that point's collider, as the engine's trigger would send.
/// </summary>
public class PathContacts : MonoBehaviour
{
	public float reach = 1.5f;
	Transform mInside;

	void LateUpdate()
	{
		simpleMove move = GetComponent<simpleMove>();
		foreach (Transform point in move.path)
		{
			bool inside = Vector3.Distance(point.position, transform.position) < reach;
			if (inside && mInside != point)
			{
				mInside = point;
				gameObject.SendMessage("OnTriggerEnter", point.GetComponent<Collider>());
			}
			else if (!inside && mInside == point)
				mInside = null;
		}
	}
}
