/*
 * Computes the axis-aligned bounds of every mesh under a transform, expressed in the local space
 * of a root transform. The public overload starts with an empty ignore set and all children
 * included. The middle overload seeds a running min and max. The recursive overload widens them
 * with the eight corners of each mesh's bounds after mapping the corners into root space.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Crosspromo
{
	public class Helper
	{
		public Helper ()
		{
		}
		
		/// <summary>
		/// Sign pattern for the eight box corners; scaling the extents by each entry gives one
		/// corner.
		/// </summary>
		private static readonly Vector3[] boxExtents = new Vector3[8]
		{
			new Vector3(-1, -1, -1),
			new Vector3( 1, -1, -1),
			new Vector3(-1,  1, -1),
			new Vector3( 1,  1, -1),
			new Vector3(-1, -1,  1),
			new Vector3( 1, -1,  1),
			new Vector3(-1,  1,  1),
			new Vector3( 1,  1,  1)
		};
		
		// Updates the min and max values based on the mesh bounds of the transform and its children
		static void GetRendererBoundsInChildren (Matrix4x4 rootWorldToLocal, Vector3[] minMax, HashSet<Transform> ignoreItems, Transform t, bool includeAllChildren)
		{
			if (!ignoreItems.Contains(t))
			{
				MeshFilter meshFilter = t.GetComponent<MeshFilter>();
				if (meshFilter != null)
				if (meshFilter.sharedMesh != null)
				{
					// Find all 8 bounds vertices of the mesh, in the local space of our transform
					Bounds b = meshFilter.sharedMesh.bounds;
					// Maps the mesh's own space into root space: first to world through t, then
					// from world into the root.
					Matrix4x4 transformToLocal = rootWorldToLocal * t.localToWorldMatrix;
					for (int i = 0; i < 8; ++i)
					{
						Vector3 v = b.center + Vector3.Scale(b.extents, boxExtents[i]);
						Vector3 v2 = transformToLocal.MultiplyPoint(v);
	
						minMax[0] = Vector3.Min(minMax[0], v2);
						minMax[1] = Vector3.Max(minMax[1], v2);
					}
				}
				
				// Children with a collider are skipped unless all children are included.
				for (int i = 0; i < t.childCount; ++i)
				{
					Transform child = t.GetChild(i);
					if (!includeAllChildren && child.collider != null)
						continue;
					
					GetRendererBoundsInChildren(rootWorldToLocal, minMax, ignoreItems, child, includeAllChildren);
				}
			}
		}
		
		static Bounds GetRendererBoundsInChildren (Transform root, HashSet<Transform> ignoreItems, Transform transform, bool includeAllChildren)
		{
			// The running min starts at float.MaxValue and the running max at float.MinValue, so
			// the first corner replaces both.
			Vector3 min = new Vector3(float.MinValue, float.MinValue, float.MinValue);
			Vector3 max = new Vector3(float.MaxValue, float.MaxValue, float.MaxValue);
			Vector3[] minMax = new Vector3[2] { max, min };
			
			GetRendererBoundsInChildren(root.worldToLocalMatrix, minMax, ignoreItems, transform, includeAllChildren);
			
			Bounds localBounds = new Bounds();
			// If the values are still at their seeds, no mesh was found, and the default Bounds
			// with zero center and zero size is returned.
			if (minMax[0] != max && minMax[1] != min) {
				localBounds.SetMinMax(minMax[0], minMax[1]);
			}
			
			return localBounds;
		}
	
		public static Bounds GetRendererBoundsInChildren (Transform root, Transform transform)
		{
			return GetRendererBoundsInChildren(root, new HashSet<Transform>(), transform, true);
		}
	}
}
