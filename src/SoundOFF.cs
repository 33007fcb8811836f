/*
 * Each frame mutes all audio when Gamedata's Sound is 0; otherwise, or when Gamedata is absent,
 * the volume is 1.
 */
using UnityEngine;

public class SoundOFF : MonoBehaviour {

	GameObject g;

	void Start () {
		g = GameObject.Find ("Gamedata");
	}
	
	void Update () {
		if (g != null && g.GetComponent<GameData>().Sound == 0)
			AudioListener.volume = 0;
		else AudioListener.volume = 1;
	}
}
