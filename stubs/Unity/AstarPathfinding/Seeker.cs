// Stand-in for A* Pathfinding (Seeker): with no graph in the scene a path is the straight way from start to end, handed to pathCallback on a later frame.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Pathfinding
{
	public delegate void OnPathDelegate(Path p);

	public class Seeker : MonoBehaviour
	{
		public OnPathDelegate pathCallback;

		// Requested paths with the game time of their request; each is handed on in the first
		// Update of a later frame.
		private readonly List<Path> pending = new List<Path>();
		private readonly List<float> requestTimes = new List<float>();

		public Path StartPath(Vector3 start, Vector3 end)
		{
			Path p = new Path();
			p.vectorPath = new List<Vector3> { start, end };
			pending.Add(p);
			requestTimes.Add(Time.time);
			return p;
		}

		void Update()
		{
			while (pending.Count > 0 && requestTimes[0] < Time.time)
			{
				Path p = pending[0];
				pending.RemoveAt(0);
				requestTimes.RemoveAt(0);
				if (pathCallback == null)
				{
					continue;
				}
				try
				{
					pathCallback(p);
				}
				catch (Exception e)
				{
					Engine.Report(e);
				}
			}
		}
	}
}
