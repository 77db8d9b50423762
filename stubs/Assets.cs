// Stand-ins for the outside assets the scripts use: SWS waypoint movers, the camera and minimap
// scripts they only switch on and off, and the interstitial ad service. Plain: no path following,
// no camera work, no ad network.
using UnityEngine;
using UnityEngine.AI;

namespace SWS
{
	public class Tween
	{
		public bool isPaused;
	}

	/// <summary>Follows a spline; here it keeps only whether its tween runs or is paused.</summary>
	public class splineMove : MonoBehaviour
	{
		public Tween tween;
		public void StartMove() => tween = new Tween();
		public void Pause() { if (tween != null) tween.isPaused = true; }
		public void Resume() { if (tween != null) tween.isPaused = false; }
	}

	/// <summary>Walks waypoints with a NavMeshAgent; here it keeps its speed (handed to the agent) and pause.</summary>
	public class navMove : MonoBehaviour
	{
		public float speed;
		public bool paused;
		public void Pause(bool value) => paused = true;
		public void Resume() => paused = false;

		public void ChangeSpeed(float value)
		{
			speed = value;
			NavMeshAgent agent = GetComponent<NavMeshAgent>();
			if (agent) agent.speed = value;
		}
	}
}

namespace EVP
{
	public class VehicleCameraController : MonoBehaviour { }
}

namespace UnityStandardAssets.Utility
{
	public class SmoothFollow : MonoBehaviour { }
}

public class BikeCamera : MonoBehaviour { }

public class makeMapObject : MonoBehaviour { }

/// <summary>The interstitial ad service: showing one is reported to the host.</summary>
public class GoogleMobileAdsDemoScript : MonoBehaviour
{
	public void ShowInterstitial() => Engine.Report("interstitial shown");
}
