// Stand-in for UnityEngine's built-in components (Camera, Rigidbody, colliders, audio, animator,
// text mesh, renderer), UnityEngine.UI, UnityEngine.AI and the ad service. No physics, sound or
// drawing: each keeps the state the scripts set and read.
using System;
using System.Linq;

namespace UnityEngine
{
	public class Collider : Component { }
	public class BoxCollider : Collider { }

	public class Collision
	{
		public GameObject gameObject { get; internal set; }
	}

	public enum ForceMode { Acceleration }

	public class Rigidbody : Component
	{
		public bool isKinematic;
		public Vector3 velocity;
		/// <summary>Acceleration in the body's own axes, applied over this step.</summary>
		public void AddRelativeForce(Vector3 force, ForceMode mode) => velocity += transform.rotation * force * Time.deltaTime;
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60f;
		public static Camera main => Engine.Live().Where(g => g.tag == "MainCamera").Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c && c.enabled);
	}

	public class AudioSource : Behaviour
	{
		public float volume = 1f;
		public bool isPlaying { get; private set; }
		public void Play() => isPlaying = true;
		public void Stop() => isPlaying = false;
	}

	public class Animator : Behaviour { }

	public class TextMesh : Component
	{
		public string text = "";
	}

	public class Material : Object
	{
		public Vector2 mainTextureOffset;
	}

	public class Renderer : Component
	{
		public Material[] materials = { new Material() };
	}

	public class MeshRenderer : Renderer { }

	public class Sprite : Object { }

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
	}

	public class Image : Behaviour
	{
		public Sprite sprite;
		public float fillAmount = 1f;
	}
}

namespace UnityEngine.SceneManagement
{
	// Imported by a script, nothing in it is called; a namespace needs a type to exist.
	internal static class Placeholder { }
}

namespace UnityEngine.AI
{
	public enum NavMeshPathStatus { PathComplete }

	/// <summary>Walks straight to its destination at its speed each frame (no navigation mesh).</summary>
	public class NavMeshAgent : Behaviour
	{
		public float speed = 3.5f;
		public float stoppingDistance;
		Vector3? destination;
		public bool pathPending => false;
		public NavMeshPathStatus pathStatus => NavMeshPathStatus.PathComplete;
		public float remainingDistance => destination.HasValue ? (destination.Value - transform.position).magnitude : 0f;

		public bool SetDestination(Vector3 target)
		{
			destination = target;
			return true;
		}

		/// <summary>The engine's step for this frame, after Update.</summary>
		internal void Walk()
		{
			float left = remainingDistance, step = speed * Time.deltaTime;
			if (left > 0) transform.position = step >= left ? destination.Value : transform.position + (destination.Value - transform.position) * (step / left);
		}
	}
}

namespace UnityEngine.Advertisements
{
	/// <summary>The ad service: ready once initialized; showing an ad is reported to the host.</summary>
	public static class Advertisement
	{
		internal static bool ready;
		public static void Initialize(string gameId, bool testMode) => ready = true;
		public static bool IsReady() => ready;
		public static void Show() => Engine.Report("ad shown");
	}
}
