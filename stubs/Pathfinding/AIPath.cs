// Stand-in for the A* Pathfinding add-on: a plain graph with no obstacles, where a path runs straight
// from start to end, and the AIPath mover that follows it.
using System;
using System.Collections;
using System.Collections.Generic;
using Pathfinding;
using UnityEngine;

namespace Pathfinding
{
	public class Path
	{
		public List<Vector3> vectorPath = new List<Vector3>();
	}

	// Named by the game's declarations only; nothing calls them.
	public class Node { }
	public class NavGraph { }
	public struct Int3 { }
	public class BBTree { }
	public struct GraphHitInfo { }
	public class AstarSerializer { }
	public class GraphUpdateObject { }
}

public class AstarPath { }

public class Seeker : MonoBehaviour
{
	// A point at every whole unit from the start, and the end last.
	public Path StartPath(Vector3 start, Vector3 end, Action<Path> callback)
	{
		var p = new Path();
		float length = Vector3.Distance(start, end);
		for (int i = 0; i < length; i++) p.vectorPath.Add(start + (end - start).normalized * i);
		p.vectorPath.Add(end);
		callback(p);
		return p;
	}
}

public class AIPath : MonoBehaviour
{
	public Transform target;
	public bool canMove = true;
	public bool canSearch = true;
	public float repathRate = 0.5f;
	public float speed = 3;
	public float turningSpeed = 5;
	public float pickNextWaypointDist = 2;
	public float endReachedDistance = 0.2f;

	protected Transform tr;
	protected Path path;
	protected CharacterController controller;
	protected Vector3 targetDirection;
	Seeker seeker;
	int currentWaypoint;

	protected void Start()
	{
		tr = transform;
		controller = GetComponent<CharacterController>();
		seeker = GetComponent<Seeker>();
		StartCoroutine(RepeatSearchPath());
	}

	IEnumerator RepeatSearchPath()
	{
		while (true) {
			if (canSearch && target != null) seeker.StartPath(GetFeetPosition(), target.position, OnPathComplete);
			yield return new WaitForSeconds(repathRate);
		}
	}

	void OnPathComplete(Path p)
	{
		path = p;
		currentWaypoint = 0;
	}

	// The velocity towards the current waypoint on the ground plane; zero once the end is reached.
	protected Vector3 CalculateVelocity(Vector3 currentPosition)
	{
		if (path == null || path.vectorPath.Count == 0) return Vector3.zero;
		Vector3 dir = Flat(path.vectorPath[currentWaypoint] - currentPosition);
		while (currentWaypoint < path.vectorPath.Count - 1 && dir.magnitude < pickNextWaypointDist)
			dir = Flat(path.vectorPath[++currentWaypoint] - currentPosition);
		targetDirection = dir;
		if (currentWaypoint == path.vectorPath.Count - 1 && dir.magnitude < endReachedDistance) {
			OnTargetReached();
			return Vector3.zero;
		}
		return dir.normalized * speed;
	}

	static Vector3 Flat(Vector3 v) => new Vector3(v.x, 0, v.z);

	// Turns about the vertical axis towards the direction, at turningSpeed.
	protected void RotateTowards(Vector3 dir)
	{
		float from = tr.eulerAngles.y, to = Mathf.Atan2(dir.x, dir.z) * 180 / Mathf.PI;
		float turn = ((to - from) % 360 + 540) % 360 - 180;
		tr.rotation = Quaternion.Euler(0, from + turn * Math.Min(1, turningSpeed * Time.deltaTime), 0);
	}

	public virtual void OnTargetReached() { }

	public virtual Vector3 GetFeetPosition() => tr.position;
}
