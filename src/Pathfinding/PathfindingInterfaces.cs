/*
 * Declares the contracts that pathfinding graphs and modifiers implement: navmesh vertex storage
 * with a BBTree, and path modifiers applied to a Path. They also cover line casts against a graph,
 * with an optional start node and hit details, serialization of settings and nodes through
 * AstarSerializer, and area updates from a GraphUpdateObject.
 */
using UnityEngine;

namespace Pathfinding {
	public interface INavmesh {
		Int3[] vertices {
			get;
			set;
		}

		BBTree bbTree {
			get;
			set;
		}
	}

	public interface IPathModifier {
		int Priority {
			get;
			set;
		}

		/// <summary>
		/// Input and output are ModifierData flags, so one value can name several path forms; for
		/// example, Nodes covers NodePath and StrictNodePath.
		/// </summary>
		ModifierData input {
			get;
		}

		ModifierData output {
			get;
		}

		void ApplyOriginal (Path p);
		void Apply (Path p, ModifierData source);
		void PreProcess (Path p);
	}

	public interface IRaycastableGraph {
		bool Linecast (Vector3 start, Vector3 end);
		bool Linecast (Vector3 start, Vector3 end, Node hint);
		bool Linecast (Vector3 start, Vector3 end, Node hint, out GraphHitInfo hit);
	}

	public interface ISerializableObject {
		void SerializeSettings (AstarSerializer serializer);
		void DeSerializeSettings (AstarSerializer serializer);
	}

	public interface ISerializableGraph : ISerializableObject {
		void SerializeNodes (Node[] nodes, AstarSerializer serializer);
		void DeSerializeNodes (Node[] nodes, AstarSerializer serializer);
		Node[] CreateNodes (int num);
	}

	public interface ISerializableGraphEditor {
		void SerializeSettings (NavGraph target, AstarSerializer serializer);
		void DeSerializeSettings (NavGraph target, AstarSerializer serializer);
	}

	public interface IUpdatableGraph {
		void UpdateArea (GraphUpdateObject o);
	}
}
