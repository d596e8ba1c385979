// A plain stand-in for the third-party menu-motion package: opening activates its object.
using UnityEngine;

public class EMOpenCloseMotion : MonoBehaviour
{
	public void Open()
	{
		gameObject.SetActive(true);
	}
}
