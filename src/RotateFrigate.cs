/*
 * Rocks the object back and forth on each axis on its own. Every frame it turns by xUp, yUp and
 * zUp degrees per second, and it reverses an axis once that axis has moved more than granzeX,
 * granzeY or granzeZ degrees from the rotation at start.
 */
using UnityEngine;

public class RotateFrigate : MonoBehaviour {
		public Vector3 BeginAngle;
		public  float xUp;
		public float yUp;
		public float zUp;
		public int granzeX;
		public  int granzeY;
		public int granzeZ;

		void Start () {
				BeginAngle = transform.rotation.eulerAngles;
		}
	
		void Update () {
		//X 
				if (Mathf.Abs (Mathf.DeltaAngle (BeginAngle.x, transform.rotation.eulerAngles.x)) > granzeX) {
						// DeltaAngle gives the shortest signed difference, so wrapping past 360
						// does not flip the axis: a start of 350 and a current 5 give 15.
						xUp = -xUp;
				}
				transform.Rotate (new Vector3 (xUp * Time.deltaTime, 0, 0));

		//Y
				if (Mathf.Abs (Mathf.DeltaAngle (BeginAngle.y, transform.rotation.eulerAngles.y)) > granzeY) {
						yUp = -yUp;
				}
				transform.Rotate (new Vector3 (0, yUp * Time.deltaTime, 0));

		//Z		
				if (Mathf.Abs (Mathf.DeltaAngle (BeginAngle.z, transform.rotation.eulerAngles.z)) > granzeZ) {
						zUp = -zUp;
				}
				transform.Rotate (new Vector3 (0, 0, zUp * Time.deltaTime));
		}
}
