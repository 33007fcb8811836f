/*
 * Once at start, sets local x from the screen's width-to-height ratio, with y at 360.
 */
using UnityEngine;

public class CorrectArrowPos : MonoBehaviour {
		public GameObject player;

		void Start () {				
				float k = (float)Screen.width / Screen.height;	
				int x = (int) (57f - 470.25f * k);				
				transform.localPosition = new Vector3 (x, 360, 0);
		}
}
