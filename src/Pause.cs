/*
 * Draws a pause window with the immediate-mode GUI whenever Msp.MSPControl.PauseStatus is true,
 * holding time at timeScale 0 while it shows. Both buttons reactivate the pause button, clear
 * PauseStatus and set timeScale back to 1, and the second also loads the menu1 scene.
 */
using UnityEngine;

public class Pause : MonoBehaviour
{
	public MSPFps Msp;
	private Rect windowPause;
	/// <summary>
	/// Read once, when the component is created, so later resolution changes do not resize the
	/// window.
	/// </summary>
	private Vector2 ScreenSize = new Vector2 (Screen.width, Screen.height);
	private GUIStyle style = new GUIStyle ();
	
	public Texture fon; 
	public Font font;

		private void Awake () {
				style.font = font;
				style.fontSize = 30;
				style.normal.textColor = new Color(1.0f, 1.0f, 1.0f,1.0f);
				// The window covers the middle 60% of the screen, leaving a 20% margin on each
				// side.
				windowPause = new Rect (0.2f * ScreenSize.x, 0.2f * ScreenSize.y, 0.6f * ScreenSize.x, 0.6f * ScreenSize.y);
		}

		private void OnGUI () {
				if (Msp.MSPControl.PauseStatus) {
						Time.timeScale = 0;
						windowPause = GUI.Window (0, windowPause, windowControl, "Pause");
				}
		}

	void windowControl (int windowID) {
				GUI.color = new Color (1.0f, 1.0f, 1.0f, 0.6f);
				GUI.DrawTexture (new Rect (0, 0, 0.6f * ScreenSize.x, 0.6f * ScreenSize.y), fon); 
				GUI.color = new Color (1.0f, 1.0f, 1.0f, 0.8f);
				if (GUI.Button (new Rect (0.1f * windowPause.width, 0.8f * windowPause.height, 0.3f * windowPause.width, 0.1f * windowPause.height), "Return", style)) {
						Msp.MSPControl.MakePauseBtnAktiv ();
						Msp.MSPControl.PauseStatus = false;
						Time.timeScale = 1;
				}
				if (GUI.Button (new Rect (0.6f * windowPause.width, 0.8f * windowPause.height, 0.3f * windowPause.width, 0.1f * windowPause.height), "Back in menu", style)) {
						Msp.MSPControl.MakePauseBtnAktiv ();
						Msp.MSPControl.PauseStatus = false;
						Time.timeScale = 1;
						Application.LoadLevel ("menu1");
				}
		}
}
