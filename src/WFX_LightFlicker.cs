/*
 * Switches the light on and off each time a countdown of time seconds runs out, subtracting frame
 * time inside a coroutine.
 */
using UnityEngine;
using System.Collections;
 
[RequireComponent (typeof (Light))]
public class WFX_LightFlicker : MonoBehaviour
{
	//Lightsource disappears every [time] seconds.
	public float time = 0.05f;
	float timer;
	
	// Use this for initialization
	void Start () {
		timer = time;
        StartCoroutine("Flicker");
	}

	IEnumerator Flicker()
	{
		while(true)
		{
			light.enabled = !light.enabled;
			do {
				timer -= Time.deltaTime;
				yield return null;
			} while(timer > 0);
			timer = time;
		}
	}
}
