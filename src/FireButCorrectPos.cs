/*
 * Once at start, sets local x from the screen aspect ratio, with y at 12.
 */
using UnityEngine;

public class FireButCorrectPos : MonoBehaviour {
		private void Start () {
				float k = (float)Screen.width / Screen.height;

				int x = (int)(596.25f * k - 805);
				transform.localPosition = new Vector3 (x, 12, 0);
		}
}
