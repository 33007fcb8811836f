/*
 * Shows a full-screen rules texture. In Update it sets robot strength from the saved level on the
 * Gamedata object and then loads that level's scene.
 */
using UnityEngine;

public class Rules : MonoBehaviour {
	private GameData GD;
	private GameObject gamedata; 
	public Texture regulations;
	
	void Start () {
		gamedata = GameObject.Find ("Gamedata");
		GD = gamedata.GetComponent<GameData> ();
	}
	
	void Update () {
		Debug.Log ("LoadNextLevel");
		int lvl = GD.Level;
		// For level 3, attack is 4 and HP is (int)2.5, which is 2.
		GD.RobotAttackPower = 1 + lvl;
		GD.RobotHP = (int) (1 + lvl * 0.5);
		
		Debug.Log ("LoadNextLevel " + lvl);
		// Scenes cycle every six levels; level 7 loads Levels[0].
		Application.LoadLevel (GD.Levels [(lvl - 1) % 6]);
	}
	
	void OnGUI () {
		GUI.DrawTexture (new Rect (0, 0, Screen.width, Screen.height), regulations);
	}
}
