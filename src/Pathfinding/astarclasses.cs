/*
 * Holds the shared enums and delegate types that the pathfinding code uses for path state,
 * logging, heuristics, thread counts, debug drawing and modifier data.
 */
using UnityEngine;
using Pathfinding;

public enum ConnectionType {
	Connection,
	ModifyNode
}

public delegate Vector3[] GetNextTargetDelegate (Path p, Vector3 currentPosition);

public enum GraphDebugMode {
	Areas,
	G,
	H,
	F,
	Penalty,
	Connections,
	Tags
}

public enum Heuristic {
	Manhattan,
	DiagonalManhattan,
	Euclidean,
	None
}

public delegate void NodeDelegate (Node node);

public delegate void OnGraphDelegate (NavGraph graph);

public delegate void OnPathDelegate (Path p);

public delegate void OnScanDelegate (AstarPath script);

public delegate void OnVoidDelegate ();

/// <summary>
/// Values are fixed integers, and NotCalculated 0 is the default of an unset field.
/// </summary>
public enum PathCompleteState {
	NotCalculated = 0,
	Error = 1,
	Complete = 2,
	Partial = 3
}

public enum PathLog {
	None,
	Normal,
	Heavy,
	InGame,
	OnlyErrors
}

public enum PathState {
	Created = 0,
	PathQueue = 1,
	Processing = 2,
	ReturnQueue = 3,
	Returned = 4
}

/// <summary>
/// Each member's value is its thread count; Automatic is -1 and None is 0.
/// </summary>
public enum ThreadCount {
	Automatic = -1,
	None = 0,
	One = 1,
	Two = 2,
	Three = 3,
	Four = 4,
	Five = 5,
	Six = 6,
	Seven = 7,
	Eight = 8
}

namespace Pathfinding {
	public enum ColliderType {
		Sphere,
		Capsule,
		Ray
	}

	/// <summary>
	/// Flag values combine bitwise: Nodes is 3, Vector is 12, and All is -1, which sets every bit.
	/// </summary>
	[System.Flags]
	public enum ModifierData {
		All = -1,
		StrictNodePath = 1,
		NodePath = 2,
		StrictVectorPath = 4,
		VectorPath = 8,
		Original = 16,
		None = 0,
		Nodes = NodePath | StrictNodePath,
		Vector = VectorPath | StrictVectorPath
	}

	public enum NumNeighbours {
		Four,
		Eight
	}

	public enum RayDirection {
		Up,
		Down,
		Both
	}
}
