/*
 * Once at start, sets local x from the screen aspect ratio, logs x and the ratio, and fixes y at
 * 310.
 */
using UnityEngine;

public class CorrectTimePos : MonoBehaviour {
		void Start () {
				float k = (float)Screen.width / Screen.height;				
				int x = (int)(200f - 56.75f * 8f * k);
                Debug.Log("x = " + x + "d  = " + k);
				transform.localPosition = new Vector3 (x, 310, 0);
		}

        private void Update() {
        }
}
