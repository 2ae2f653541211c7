// Stand-in for the Unity engine's components: physics bodies, rendering, sound and UI.
// No physics solver, renderer or sound device: each keeps the state that the scripts and the host set.
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>A box of its size around its object's position, for raycasts.</summary>
	public class Collider : Component
	{
		public Vector3 size = new Vector3 (1, 1, 1);
	}

	public class Collision
	{
		public GameObject gameObject;
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public bool isKinematic;
	}

	/// <summary>The host sets rpm as the wheel's physics.</summary>
	public class WheelCollider : Component
	{
		public float rpm;
	}

	public class Material
	{
		public Vector2 mainTextureOffset;
	}

	public class Renderer : Component
	{
		public Material material = new Material ();
	}

	public class ParticleSystem : Component
	{
		public float startSize = 1;
	}

	public class Animation : Behaviour
	{
		string playing;
		public void Play (string animation) => playing = animation;
		public bool IsPlaying (string animation) => playing == animation;
	}

	public class AudioClip : Object { }
	public class Sprite : Object { }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop, playOnAwake;
		public float pitch = 1;
		public bool isPlaying { get; private set; }
		/// <summary>The clip last played once over the source's own.</summary>
		public AudioClip oneShot { get; private set; }
		public void Play () => isPlaying = true;
		public void Stop () => isPlaying = false;
		public void PlayOneShot (AudioClip shot) => oneShot = shot;
	}
}

namespace UnityEngine.UI
{
	public class Image : Behaviour
	{
		public Sprite sprite;
		public Color color = new Color (1, 1, 1, 1);
	}

	public class Slider : Behaviour
	{
		public float value;
	}
}
