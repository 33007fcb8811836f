/*
 * Draws the main menu with immediate-mode GUI each frame: a title, a version label, and two groups
 * of level buttons that load scenes by name.
 */
using UnityEngine;

public class Menu : MonoBehaviour {

	public Texture Title;
	public GUIStyle Style;
	
	
	void OnGUI(){
		GUI.DrawTexture(new Rect(Screen.width/3, 0, Screen.width/3, Screen.height/5), Title, ScaleMode.ScaleToFit, true, 0);
		GUI.Label(new Rect(Screen.width-80, 0, 100, 30), "Version 0.1", Style);
		
		GUI.Label(new Rect(0,Screen.height/12*2.15f, Screen.width, Screen.height/12), "Survive", Style);
		// Buttons take the middle third of the width and 0.8 of a twelfth of the height; on a
		// 1200-pixel-high screen this one starts at y 315 and is 80 high.
		if (GUI.Button(new Rect(Screen.width/3, Screen.height/12*3.15f, Screen.width/3, Screen.height/12*0.8f), "Level 1")){
			Application.LoadLevel("1");
		}
		if (GUI.Button(new Rect(Screen.width/3, Screen.height/12*4.15f, Screen.width/3, Screen.height/12*0.8f), "Level 2")){
			Application.LoadLevel("2");
		}
		if (GUI.Button(new Rect(Screen.width/3, Screen.height/12*5.15f, Screen.width/3, Screen.height/12*0.8f), "Level 3")){
			Application.LoadLevel("3");
		}
		
		GUI.Label(new Rect(0,Screen.height/12*7.15f, Screen.width, Screen.height/12), "From A to B", Style);
		// This group loads scenes whose names end in Ab.
		if (GUI.Button(new Rect(Screen.width/3, Screen.height/12*8.15f, Screen.width/3, Screen.height/12*0.8f), "Level 1")){
			Application.LoadLevel("1Ab");
		}
		if (GUI.Button(new Rect(Screen.width/3, Screen.height/12*9.15f, Screen.width/3, Screen.height/12*0.8f), "Level 2")){
			Application.LoadLevel("2Ab");
		}
		if (GUI.Button(new Rect(Screen.width/3, Screen.height/12*10.15f, Screen.width/3, Screen.height/12*0.8f), "Level 4")){
			Application.LoadLevel("4Ab");
		}
	}
	
}
