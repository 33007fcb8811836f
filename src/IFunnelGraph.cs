using UnityEngine;
using System.Collections.Generic;
using Pathfinding;

/** Handles Funnel algorithm logic for a navmesh */
public interface IFunnelGraph {
	/// <summary>
	/// Collects the left and right portal points along the path nodes between sIndex and eIndex.
	/// </summary>
	void BuildFunnelCorridor (List<Node> path, int sIndex, int eIndex, List<Vector3> left, List<Vector3> right);

	void AddPortal (Node n1, Node n2, List<Vector3> left, List<Vector3> right);
}
