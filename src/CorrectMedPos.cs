/*
 * Once at start, sets local x from screen aspect ratio, with y at 190.
 */
using UnityEngine;

public class CorrectMedPos : MonoBehaviour {	
	void Start () {	    
				float k = (float) Screen.width / Screen.height;
				int x = (int) (479.25 * k - 27);

				transform.localPosition = new Vector3 (x, 190, 0);
		}
}
