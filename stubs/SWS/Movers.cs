// Stands in for the waypoint system's movers (SWS splineMove and navMove): a small working
// replacement with the members the game calls.
using System.Collections;
using System.Linq;
using DG.Tweening;
using UnityEngine;

namespace SWS
{
	/// <summary>Moves its object along a path of points at speed units a second, facing the way it goes.</summary>
	public class splineMove : MonoBehaviour
	{
		public Vector3[] waypoints;
		public float speed = 5;
		/// <summary>Starts the move in Start.</summary>
		public bool onStart;
		public Tweener tween;

		void Start()
		{
			if (onStart) StartMove();
		}

		public void StartMove()
		{
			float length = waypoints.Zip(waypoints.Skip(1), Vector3.Distance).Sum();
			tween = new Tweener(length / speed, Place);
			Place(0);
		}

		void Place(float seconds)
		{
			float distance = seconds * speed;
			for (int i = 1; i < waypoints.Length; i++)
			{
				float part = Vector3.Distance(waypoints[i - 1], waypoints[i]);
				if (distance <= part || i == waypoints.Length - 1)
				{
					transform.position = waypoints[i - 1];
					transform.LookAt(waypoints[i]);
					transform.position = waypoints[i - 1] + (waypoints[i] - waypoints[i - 1]).normalized * System.Math.Min(distance, part);
					return;
				}
				distance -= part;
			}
		}

		/// <summary>Holds the move; for seconds above 0 it goes on by itself after them.</summary>
		public void Pause(float seconds = 0)
		{
			tween.Pause();
			if (seconds > 0) StartCoroutine(ResumeAfter(seconds));
		}

		IEnumerator ResumeAfter(float seconds)
		{
			yield return new WaitForSeconds(seconds);
			Resume();
		}

		public void Resume() => tween.Play();
	}

	/// <summary>Moves its object with a NavMeshAgent.</summary>
	public class navMove : MonoBehaviour
	{
		public void Stop() => GetComponent<NavMeshAgent>().isStopped = true;
	}
}
