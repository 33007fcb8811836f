/*
 * Each physics step, turns a radar arrow sprite toward a waypoint on the seeker path that leads to
 * the object named "B", which Start finds before base.Start runs. The fourth waypoint is used once
 * the path has at least four points, otherwise the first.
 */
using UnityEngine;

[RequireComponent(typeof(Seeker))]

public class ArrowOnRadar : AIPath {
		private float beginTime;
		private Vector3 previousDir;

		public tk2dSprite arrow;
		protected Vector3 lastTarget;
		public float sleepVelocity = 0.4F;
		
		public void Start () {							//Поиск робота
				target = GameObject.Find ("B").transform;
				base.Start ();
		}
		
		protected void FixedUpdate () {

				int i;								
				Vector3 dir;


				
				if (path == null || path.vectorPath.Count < 4) {
						i = 0;
				} else {
						i = 3;
				}

				// With no path or an empty one, the arrow keeps its last rotation.
				if (path != null && path.vectorPath.Count != 0) {
						Vector2 dir2 = new Vector2 (path.vectorPath [i].x - transform.position.x, path.vectorPath [i].z - transform.position.z).normalized;
						// Atan2 keeps the quadrant, so targets behind read as behind.
						float Angle = Mathf.Atan2 (dir2.x, dir2.y) * 180 / 3.1415927f + 84 + (93 - transform.rotation.eulerAngles.y);
						arrow.transform.localRotation = Quaternion.Euler (0, 0, -Angle);
				} 
		}
}
