// Plain stand-in for the Unity engine (not to be had here): vectors and the plain data of audio,
// animation and physics. Nothing plays, renders or simulates.
namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;
		public static readonly Vector3 forward = new Vector3 (0, 0, 1);

		public Vector3 (float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator + (Vector3 a, Vector3 b) => new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator * (Vector3 a, float d) => new Vector3 (a.x * d, a.y * d, a.z * d);
		/// <summary>
		/// Compares each component exactly, while Unity's == counts vectors within a tiny distance
		/// as equal.
		/// </summary>
		public static bool operator == (Vector3 a, Vector3 b) => a.x == b.x && a.y == b.y && a.z == b.z;
		public static bool operator != (Vector3 a, Vector3 b) => !(a == b);
		public override bool Equals (object other) => other is Vector3 v && this == v;
		public override int GetHashCode () => (x, y, z).GetHashCode ();
		public override string ToString () => string.Format (System.Globalization.CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", x, y, z);
	}

	/// <summary>
	/// Holds the Euler angles, which is all the scripts turn.
	/// </summary>
	public struct Quaternion
	{
		public Vector3 eulerAngles;
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		/// <summary>
		/// Plays nothing here, while Unity plays the clip at that point through a temporary audio
		/// source.
		/// </summary>
		public static void PlayClipAtPoint (AudioClip clip, Vector3 position)
		{
		}
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}

	public class AnimationClip : Object
	{
	}

	public class AnimationState
	{
		public float speed = 1;
	}

	public class Animation : Behaviour
	{
		public AnimationClip clip;
		public bool isPlaying;
		AnimationState state = new AnimationState ();

		public AnimationState this [string name] => name == clip.name ? state : null;

		public void Play () => isPlaying = true;
	}

	public class ParticleSystem : Component
	{
		public bool enableEmission;
	}

	public enum RigidbodyConstraints
	{
		None,
		FreezeAll
	}

	public class Rigidbody : Component
	{
		public bool useGravity = true;
		public RigidbodyConstraints constraints;
	}

	public class SphereCollider : Component
	{
	}

	public class Collision
	{
		public GameObject gameObject;

		public Collision (GameObject gameObject)
		{
			this.gameObject = gameObject;
		}
	}
}
