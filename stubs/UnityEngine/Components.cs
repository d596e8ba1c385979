// Part of the plain stand-in for the game engine: the built-in components and assets that the
// game's scripts use. Nothing is drawn or heard; each keeps the state that the scripts set.
using System;

namespace UnityEngine
{
	public class Sprite : Object { }
	public class Texture2D : Object { }
	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public bool isPlaying;
		public AudioClip lastOneShot;

		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
		public void PlayOneShot(AudioClip clip) { lastOneShot = clip; }
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60f;
	}

	public class Light : Behaviour { }

	public class Renderer : Component
	{
		public bool enabled = true;
	}

	public class TextMesh : Component
	{
		public string text = "";
	}

	public class GUITexture : Behaviour
	{
		public Rect pixelInset;
		public Texture2D texture;
	}

	public enum ForceMode { Acceleration }

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public Vector3 angularVelocity;

		/// <summary>An acceleration: adds force × deltaTime to the velocity.</summary>
		public void AddForce(Vector3 force, ForceMode mode)
		{
			velocity += force * Time.deltaTime;
		}
	}

	public class ConstantForce : Behaviour
	{
		public Vector3 force;
	}

	public class Collider : Component
	{
		public bool enabled = true;
	}

	public class BoxCollider : Collider { }

	public class WheelCollider : Collider
	{
		public float steerAngle;
		public float radius = 0.5f;

		/// <summary>Revolutions per minute of a wheel rolling at the forward speed of the nearest
		/// rigid body above it.</summary>
		public float rpm
		{
			get
			{
				for (Transform t = transform; t != null; t = t.parent)
				{
					Rigidbody rb = t.GetComponent<Rigidbody>();
					if (rb != null)
						return Vector3.Dot(rb.velocity, t.forward) / (2f * (float)Math.PI * radius) * 60f;
				}
				return 0f;
			}
		}
	}

	/// <summary>What a contact hands to OnCollisionEnter; the host makes it.</summary>
	public class Collision
	{
		public Vector3 relativeVelocity;
		public GameObject gameObject;

		public Collision(GameObject other, Vector3 relativeVelocity)
		{
			gameObject = other;
			this.relativeVelocity = relativeVelocity;
		}
	}
}
