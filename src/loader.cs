/*
 * Configures AdColony, picks a tk2d platform from screen height, then starts a coroutine on the
 * first frame that loads the menuLoader scene after one second.
 */
using UnityEngine;
using System.Collections;

public class loader : MonoBehaviour {
	
	bool first = true;
	
	private void Start () {
		AdColony.Configure ("1.0", "YOUR_ADCOLONY_APP_ID", new string[] { "YOUR_ADCOLONY_ZONE_ID" });
		
		float height = Screen.height;
		// A 720-pixel-high screen falls through to 2x.
		if (height >= 1080) {
			tk2dSystem.CurrentPlatform = "4x";
		} else if (height <= 480) {
			tk2dSystem.CurrentPlatform = "1x";
		} else {
			tk2dSystem.CurrentPlatform = "2x";
		}
		
		
	}
	
	

	private void Update () {
		
		if (first) {
			StartCoroutine (Loader());
			// Clearing the flag makes the coroutine start only once.
			first = false;
		}
	}
	
	IEnumerator Loader () {
		yield return new WaitForSeconds(1);
		Application.LoadLevel ("menuLoader");
	}
}
