/*
 * Counts a level timer down in whole seconds and shows it as a label; status messages replace it.
 * Update checks time-up first, then the death of the player's MSPFps, then the once-per-second
 * tick, and the label turns red below 15. Won, Lose and Pause only change the text, and Won and
 * Lose do so only while the robot lives.
 */
using UnityEngine;

public class TimeSkriptAB : MonoBehaviour {
		private float prevTime;						//Пердыдущее время
		public float GameTime = 90;						//Игровое время
		public GameObject player; 						//Объект "Робот"
		public Font font;								//Шрифты

		private string timeString;						//Строка со временем
		private Vector2 ScreenSize = new Vector2 (Screen.width, Screen.height);
		private GUIStyle style = new GUIStyle ();		//Стиль текста

		void Start () {
				timeString = (GameTime).ToString () + " sec";
				prevTime = Time.time;
				style.font = font;
				style.fontSize = 50;
				style.normal.textColor = new Color (1.0f, 1.0f, 1.0f, 1.0f);
		}
	
		void Update () {
				// Once GameTime reaches 0, Lose runs every frame and the tick branch is never
				// reached, so the count stops at 0.
				if (GameTime <= 0) {
						Lose ();
				} else if (player.GetComponent<MSPFps> ().CompleteInit && !player.GetComponent<MSPFps> ().isLive ()) {
						// Death is checked only after CompleteInit, and it replaces the timer text
						// for as long as the robot stays dead.
						timeString = "You're dead";
				} else if (prevTime + 1 < Time.time) {  													
						GameTime--;
						prevTime = Time.time;
						timeString = (GameTime).ToString () + " sec";
						if (GameTime < 15) {
								style.normal.textColor = new Color (1.0f, 0.0f, 0.0f, 1.0f);
						} else {
								style.normal.textColor = new Color (1.0f, 1.0f, 1.0f, 1.0f);
						}
				}
		}
	
		public void Won () {
				if (player.GetComponent<MSPFps> ().isLive ()) {
						timeString = "You won!";
				}
		}
	
		public void Lose () {
				if (player.GetComponent<MSPFps> ().isLive ()) {
						timeString = "Time is up!";
				}
		}
	
		public void Pause () {
				timeString = "Pause";
		}
	
		public void OnGUI () {
				GUI.Label (new Rect (ScreenSize.x * 0.2f, ScreenSize.y * 0.1f, ScreenSize.x * 0.1f, ScreenSize.y * 0.1f), timeString, style);
		}
}
