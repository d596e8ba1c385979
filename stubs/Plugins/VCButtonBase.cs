// A plain stand-in for the third-party on-screen controls package: a button registered under its
// name, which the host presses and releases as a touch would.
using System.Collections.Generic;
using UnityEngine;

public class VCButtonBase : MonoBehaviour
{
	public string vcName;
	static Dictionary<string, VCButtonBase> sButtons = new Dictionary<string, VCButtonBase>();

	public bool Pressed { get; private set; }

	void Awake()
	{
		sButtons[vcName] = this;
	}

	/// <summary>The live button registered under that name, or null.</summary>
	public static VCButtonBase GetInstance(string name)
	{
		VCButtonBase button;
		return sButtons.TryGetValue(name, out button) && button ? button : null;
	}

	/// <summary>A touch reaches the button only through an enabled collider.</summary>
	public void SetPressed(bool pressed)
	{
		Collider hit = GetComponent<Collider>();
		Pressed = pressed && (hit == null || hit.enabled);
	}
}
