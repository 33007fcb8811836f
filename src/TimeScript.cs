/*
 * Runs a level's countdown and its end-of-level popups, all drawn with the immediate-mode GUI: the
 * revive offer, the results screen and the pause window. Update sets the won and lose flags from
 * the timer and the robot's MSPFps. OnGUI reads those flags, freezes time with timeScale 0 and
 * opens a window whose ID picks the branch of windowControl. Gems are spent when the player
 * revives; coins, level and kill totals are saved only when the player leaves for the menu. AB
 * changes the rules: time running out loses, a revive restores the full time, and the bonus comes
 * from the seconds left.
 */
using UnityEngine;

public class TimeScript : MonoBehaviour {
		private float prevTime;							//предидущие время
		public float GameTime = 60;						//Игровое время
		public MSPFps MSP;								//Стриптам робота
		public Font font; 								//Шрифты
		public bool AB;									//Что за карта
		public AudioClip winSound;

		public Texture Gem;
		public Texture Fon;
		public Texture Btn;
		public Texture BtnGem;
		public Texture SimpleBtn;
		
		private Rect windowPopup;

		private string timeString;						//Когда строка для времени
		private string killedCount;
		private string cointsCount;
		private string bonusCount;
	
		/// <summary>
		/// Holds GameTime's value at Start, before any countdown, and is restored on revive in AB
		/// maps.
		/// </summary>
		private float beginGameTime;						//Максимальное время
		private bool won;								//Выиграли? || Проиграли?
		private bool lose;

		/// <summary>
		/// Set when the player gives up at the revive offer. It moves OnGUI from window 0 to the
		/// results window 1.
		/// </summary>
		private bool dead;

		/// <summary>
		/// Read once, when the component is created; all window rectangles come from it.
		/// </summary>
		private Vector2 ScreenSize = new Vector2 (Screen.width, Screen.height);
		/// <summary>
		/// This one style is changed throughout OnGUI and windowControl, so each block sets size,
		/// alignment and colour before it draws.
		/// </summary>
		private GUIStyle style = new GUIStyle ();		//Стиль для текста

		/// <summary>
		/// The last frame time taken while unpaused. At timeScale 0, Time.deltaTime is 0, so the
		/// results count-up steps by this value instead.
		/// </summary>
		private float deltaTime;
		/// <summary>
		/// Step counter for the results count-up. The kill, bonus and coin counters each add one
		/// while they are still rising, so it can grow by three in one call.
		/// </summary>
		private int i;
		/// <summary>
		/// Coins awarded. OnGUI recomputes it on every call while the results window is up.
		/// </summary>
		private int countAddCoints;
		private int countAddBonus;
		private GameObject g;
		/// <summary>
		/// The gem total last read from Gamedata. It keeps its previous value, 0 at first, when
		/// Gamedata is not found.
		/// </summary>
		private int gemCount;
		/// <summary>
		/// Revives used in this level; the next one costs countRevive + 1 gems.
		/// </summary>
		private int countRevive;

		/// <summary>
		/// Latch so the win sound starts only once, although OnGUI keeps running.
		/// </summary>
		private bool played;

		/// <summary>
		/// The same kind of latch, for the sound played after the player gives up.
		/// </summary>
		private bool hahaPlayed;
		public AudioClip haha;

		private string sec;
		
		/// <summary>
		/// Scale factor for all font sizes, set in Start.
		/// </summary>
		private float DPI;
		private int bigFont;
		private int midFont;
		private int litleFont;
		
		private LocalSkript Local;

		/// <summary>
		/// Setting timeScale to 1 lets the level run even if it was left at 0 on entry.
		/// </summary>
		private void Awake () {
				Time.timeScale = 1;
				i = 0;
				countAddBonus = 0;   
				countRevive = 0;

				GameObject Lo = GameObject.Find ("Localization");

				if (Lo != null) {
						Local = Lo.GetComponent<LocalSkript> ();
						sec = Local.sec ();
				} else {
						// The popups still need their text, so a level started on its own makes one.
						Local = new GameObject ("Localization").AddComponent<LocalSkript> ();
						sec = "sec";
				}

		}

		/// <summary>
		/// Popups set timeScale to 0, so resetting it here keeps time from staying frozen however
		/// the scene is left.
		/// </summary>
		private void OnDestroy () {
				Debug.Log ("destroy");

				Time.timeScale = 1;
		}

		private void Start () {
				Destroy (GameObject.Find ("tk2dUIManager"));

				// Screen.dpi is 0 where the platform does not report it; the code then uses 1.6,
				// which gives font sizes 40, 24 and 16.
				DPI = Screen.dpi / 100;

				if (DPI == 0) {
						DPI = 1.6f;
				}

				bigFont = (int)(25 * DPI);
				midFont = (int)(15 * DPI);
				litleFont = (int)(10 * DPI);

				// Taken before Update starts counting, so it holds the full starting time.
				beginGameTime = GameTime;

				won = false;
				lose = false;
				dead = false;
	
				windowPopup = new Rect (0.2f * ScreenSize.x, 0.2f * ScreenSize.y, 0.6f * ScreenSize.x, 0.6f * ScreenSize.y);
		
				timeString = GameTime.ToString () + " " + sec;
				prevTime = Time.time;
				style.font = font;
				style.fontSize = bigFont;
				style.normal.textColor = new Color (1.0f, 1.0f, 1.0f, 1.0f);
		}

		/// <summary>
		/// Checks run in order: time out first, then death, then the one-second tick. Update only
		/// sets flags and text, and OnGUI acts on them.
		/// </summary>
		private void Update () {
				// In AB maps the clock running out is a loss with a revive offer; elsewhere,
				// surviving until it ends is a win.
				if (GameTime <= 0) {
						if (AB) {
								timeString = string.Empty;

								lose = true;
						} else {
								timeString = string.Empty;

								won = true;
						}
				} else if (MSP.CompleteInit && !MSP.isLive ()) {
						// Death counts only once MSP.CompleteInit is true. Update sets lose again
						// every frame while the robot stays dead.
						timeString = string.Empty;

						lose = true;
				} else if (prevTime + 1 < Time.time) {  													
						GameTime--;
						prevTime = Time.time;
						timeString = (GameTime).ToString () + " " + sec;
						// Below 15 seconds the timer text turns red; at 15 or more it goes back to
						// white.
						if (GameTime < 15) {
								style.normal.textColor = new Color (1.0f, 0.0f, 0.0f, 1.0f);
						} else {
								style.normal.textColor = new Color (1.0f, 1.0f, 1.0f, 1.0f);
						}
				}

				// Skipped while paused, so the value stays the frame time from just before the
				// popup opened.
				if (Time.timeScale == 1)
						deltaTime = Time.deltaTime;
		}

		/// <summary>
		/// Public hook: OnGUI shows the results from the next GUI call on.
		/// </summary>
		public void Won () {
				won = true;
		}
	
		public void Dead () {

		}
	
		/// <summary>
		/// Clears the timer label; the countdown itself keeps running.
		/// </summary>
		public void Pause () {
				timeString = string.Empty;
		}

		public void OnGUI () {
				// Reset here because the window code leaves style at other sizes and alignments.
				style.fontSize = bigFont;

				style.alignment = TextAnchor.MiddleLeft;
				GUI.Label (new Rect (ScreenSize.x * 0.2f, ScreenSize.y * 0.1f, ScreenSize.x * 0.1f, ScreenSize.y * 0.1f), timeString, style);
				// After giving up, coins are kills × 27 with no bonus, so 4 kills give 108.
				if (dead) {
						if (!hahaPlayed) {
								audio.Stop ();
								// Volume is multiplied by the Sound setting, so it is silent when
								// Sound is 0.
								audio.PlayOneShot (haha, 0.4f * GameData.SharedGameData.Sound);
								hahaPlayed = true;
						}
						countAddCoints = MSP.countKilledRobot * 27;
						countAddBonus = 0;
			
						windowPopup = GUI.Window (1, windowPopup, windowControl, string.Empty);
				}
		 	
				// The !dead check keeps the revive offer closed after giving up, even though
				// Update keeps setting lose.
				if (lose && !dead) {
						Time.timeScale = 0;
						windowPopup = GUI.Window (0, windowPopup, windowControl, string.Empty);
				}
		
				// Without AB, 5 kills give a bonus of 10 and 2×5×27 + 10×11 = 380 coins. With AB,
				// 20 seconds left and 5 kills, the bonus is 20 and the coins are 270 + 220 = 490.
				if (won) {
						if (!played) {
								audio.Stop ();
								audio.PlayOneShot (winSound, 0.3f * GameData.SharedGameData.Sound);
								played = true;
						} 

						Time.timeScale = 0;

						if (AB) {
								countAddBonus = (int)GameTime;
						} else {
								countAddBonus = 2 * MSP.countKilledRobot;
						}

						
						countAddCoints = 2 * MSP.countKilledRobot * 27 + countAddBonus*11;

						windowPopup = GUI.Window (1, windowPopup, windowControl, string.Empty);
				}

				// The pause window uses ID 2, so the same callback draws it through its own
				// branch.
				if (MSP.MSPControl.PauseStatus) {
						Time.timeScale = 0;

						windowPopup = GUI.Window (2, windowPopup, windowControl, string.Empty);
				}
		}

		/// <summary>
		/// Callback for GUI.Window. windowID 0 is the revive offer, 1 the results and 2 the pause
		/// window; all of them share windowPopup's size.
		/// </summary>
		void windowControl (int windowID) {
				switch (windowID) {//Условие вызова окна
				case 0:
						GUI.color = new Color (1.0f, 1.0f, 1.0f, 0.6f);
						GUI.DrawTexture (new Rect (0, 0, 0.6f * ScreenSize.x, 0.6f * ScreenSize.y), Fon);

						GUI.color = new Color (1.0f, 1.0f, 1.0f, 1f);

						style.normal.textColor = new Color (1.0f, 1.0f, 1.0f ,1.0f);
						style.fontSize = midFont;
						style.alignment = TextAnchor.MiddleCenter;
			
						GUI.DrawTexture (new Rect (0.4f * windowPopup.width, 0.1f * windowPopup.height, 0.1f * windowPopup.width, 0.1f * windowPopup.width), Gem);
			
						// Gems are read again on every call, so the label and the cost check
						// follow the saved value.
						g = GameObject.Find ("Gamedata");
						if (g != null) {
								gemCount = g.GetComponent<GameData> ().Gems;
						}

						GUI.Label (new Rect (0.5f * windowPopup.width, 0.1f * windowPopup.height, 0.1f * windowPopup.width, 0.1f * windowPopup.width), gemCount.ToString (), style);

						style.alignment = TextAnchor.MiddleRight;
			
						// The two buttons share an area and either one revives. Each revive costs
						// one more gem than the last.
						if ((GUI.Button (new Rect (0.1f * windowPopup.width, 0.25f * windowPopup.height, 0.8f * windowPopup.width, 0.4f * windowPopup.height), string.Empty, style) || GUI.Button (new Rect (0.1f * windowPopup.width, 0.25f * windowPopup.height, 0.47f * windowPopup.width, 0.4f * windowPopup.height), Local.Revive () + " -" + (countRevive + 1).ToString () , style)) && gemCount >= countRevive + 1) {
								// The count rises before the charge. With 5 gems the first revive
								// saves 5−1 = 4; the next reads 4, needs 2 and saves 4−2 = 2.
								countRevive ++;
								if (g != null) {
										g.GetComponent<GameData> ().setGems (gemCount - countRevive);
								}
								
								// Clearing lose and restarting time closes the offer. In AB maps
								// GameTime must be refilled too, or the next Update would find it
								// at 0 and set lose again.
								MSP.relive ();

								lose = false;
								Time.timeScale = 1;
								if (AB) {
										GameTime = beginGameTime;
								}
						}
						style.alignment = TextAnchor.MiddleCenter;
						style.fontSize = litleFont;
						
						// Giving up clears the pause state and sets dead, so the next OnGUI opens
						// the results window and no longer shows this one.
						if (GUI.Button (new Rect (0.25f * windowPopup.width, 0.66f * windowPopup.height, 0.5f * windowPopup.width, 0.22f * windowPopup.height), Local.Died (), style)) {
								MSP.MSPControl.MakePauseBtnAktiv ();
								MSP.MSPControl.PauseStatus = false;
								lose = false;
                                dead = true;
								
						}
						
						style.alignment = TextAnchor.MiddleCenter;
						
						// The textures are drawn last, over the button rectangles; the buttons'
						// style has no background image of its own.
						GUI.DrawTexture (new Rect (0.1f * windowPopup.width, 0.25f * windowPopup.height, 0.8f * windowPopup.width, 0.4f * windowPopup.height), BtnGem);
						GUI.DrawTexture (new Rect (0.25f * windowPopup.width, 0.66f * windowPopup.height, 0.5f * windowPopup.width, 0.22f * windowPopup.height), Btn);
						break;
				case 1:
						GUI.color = new Color (1.0f, 1.0f, 1.0f, 0.6f);
						GUI.DrawTexture (new Rect (0, 0, windowPopup.width, windowPopup.height), Fon);
				
						GUI.color = new Color (1.0f, 1.0f, 1.0f ,1f);

						
						style.normal.textColor = new Color (1.0f, 1.0f, 1.0f, 1.0f);
						style.fontSize = midFont;
						style.alignment = TextAnchor.MiddleRight;
						GUI.Label (new Rect (0.1f * windowPopup.width, 0.1f * windowPopup.height, 0.6f * windowPopup.width, 0.2f * windowPopup.height), Local.Killed () +" " + Local.robots (), style);
						
						// The kill count climbs in a line until deltaTime × i reaches 4. With
						// deltaTime 0.02 and i = 100, 8 kills show as 4.
						if (deltaTime * i <= 4) {
								killedCount = (int)(MSP.countKilledRobot * (deltaTime * i / 4)) + string.Empty;
								i++;
						}  else {
								killedCount = MSP.countKilledRobot + string.Empty;
						}
						
						style.alignment = TextAnchor.MiddleRight;
						GUI.Label (new Rect (0.8f * windowPopup.width, 0.1f * windowPopup.height, 0.1f * windowPopup.width, 0.2f * windowPopup.height), killedCount, style);
						
						if (AB) {//В аркаде писать бонус, если его нет, писать соответсвенно
								style.alignment = TextAnchor.MiddleRight;
								style.fontSize = litleFont;
								
								GUI.Label (new Rect (0.1f * windowPopup.width, 0.25f * windowPopup.height, 0.5f * windowPopup.width, 0.2f * windowPopup.height), Local.Timebonus (), style);

								if (deltaTime * i <= 4) {
										bonusCount = (int)(countAddBonus * (deltaTime * i / 4)) + string.Empty;
										i++;
								} else {
										bonusCount = countAddBonus + string.Empty;
								}
								
								style.alignment = TextAnchor.MiddleRight;
								GUI.Label (new Rect (0.8f * windowPopup.width, 0.25f * windowPopup.height, 0.1f * windowPopup.width, 0.2f * windowPopup.height), bonusCount, style);
						}
						
						style.fontSize = midFont;
						style.alignment = TextAnchor.MiddleLeft;
			
						
						GUI.Label (new Rect (0.4f * windowPopup.width, 0.4f * windowPopup.height, 0.5f * windowPopup.width, 0.2f * windowPopup.height), Local.Coins (), style);
						
						// The coins ramp runs to 5 instead of 4, so it finishes after the other
						// counters.
						if (deltaTime * i <= 5) {//Считает монеты от нуля
								cointsCount = (int)((countAddCoints) * (deltaTime * i / 5)) + string.Empty;
								i++;
						} else {
								cointsCount = countAddCoints + string.Empty;
						}
						
						style.normal.textColor = new Color (0.87f, 1.0f, 0.05f, 1.0f);
						// Coin total is drawn larger, scaled by DPI like the other sizes.
						style.fontSize = (int)(40 * DPI);
						style.alignment = TextAnchor.MiddleCenter;
						GUI.Label (new Rect (0.4f * windowPopup.width, 0.6f * windowPopup.height, 0.2f * windowPopup.width, 0.2f * windowPopup.height), cointsCount, style);
						
						GUI.color = new Color (1.0f, 1.0f, 1.0f, 0.8f);

						style.normal.textColor = new Color (1.0f, 1.0f, 1.0f ,1.0f);
						style.fontSize = litleFont;
						style.alignment = TextAnchor.MiddleCenter;
						style.normal.textColor = new Color(1.0f, 1.0f, 1.0f,1.0f);
						// Leaving commits the results: a win raises the saved level by one, and
						// coins and kills are added to the saved totals.
						if (GUI.Button (new Rect (0.25f * windowPopup.width, 0.8f * windowPopup.height, 0.5f * windowPopup.width, 0.2f * windowPopup.height), Local.Menu(), style)) {
								MSP.MSPControl.MakePauseBtnAktiv ();
								MSP.MSPControl.PauseStatus = false;

								Time.timeScale = 1;

								// If Gamedata is not found, level and coins are skipped, but the
								// kill total still goes through GameData.SharedGameData.
								g = GameObject.Find ("Gamedata");
								if (g != null) {
										if (won) {
												g.GetComponent<GameData> ().setLevel (g.GetComponent<GameData> ().Level + 1); 
										}

										// Adds the full countAddCoints computed this call,
										// whatever the animated label shows.
										g.GetComponent<GameData> ().setCoins (g.GetComponent<GameData> ().Coins + countAddCoints); 
								}

								GameData.SharedGameData.setKilledRobots (GameData.SharedGameData.KilledRobots + MSP.countKilledRobot);

								Time.timeScale = 1;

								// Flags are cleared before the load, so this component stops
								// opening popups.
								dead = lose = won = false;
								Application.LoadLevel ("menu1");								
						}
				
						GUI.DrawTexture (new Rect (0.25f * windowPopup.width, 0.8f * windowPopup.height, 0.5f * windowPopup.width, 0.2f * windowPopup.height), Btn);
						break;
				case 2:
						GUI.color = new Color (1.0f, 1.0f, 1.0f, 0.6f);
						
						GUI.DrawTexture (new Rect (0, 0, windowPopup.width, windowPopup.height), Fon);
						
						GUI.color = new Color (1.0f, 1.0f, 1.0f ,0.8f);
						
						style.normal.textColor = new Color (1.0f, 1.0f, 1.0f ,1.0f);
						style.fontSize = (int)(70 * DPI);
						style.alignment = TextAnchor.MiddleCenter;
						GUI.Label (new Rect (0.5f * windowPopup.width, 0.35f * windowPopup.height, 0f, 0f), "Pause", style);
						
						style.normal.textColor = new Color (1.0f, 1.0f, 1.0f ,1.0f);
						style.fontSize = midFont;
						style.alignment = TextAnchor.MiddleCenter;
			
						if (GUI.Button (new Rect (0.05f * windowPopup.width, 0.75f * windowPopup.height, 0.4f * windowPopup.width, 0.22f * windowPopup.height), Local.Return (), style)) {
								MSP.MSPControl.MakePauseBtnAktiv ();
								MSP.MSPControl.PauseStatus = false;
								Time.timeScale = 1;
						}		
			
						style.fontSize = midFont;
						style.alignment = TextAnchor.MiddleCenter;
						// Going to the menu from pause saves only the kills; coins and level stay
						// as they were.
						if (GUI.Button (new Rect (0.55f * windowPopup.width, 0.75f * windowPopup.height, 0.4f * windowPopup.width, 0.22f * windowPopup.height), Local.Menu(), style)) {
								MSP.MSPControl.MakePauseBtnAktiv ();
								MSP.MSPControl.PauseStatus = false;
								Time.timeScale = 1;
								GameData.SharedGameData.setKilledRobots (GameData.SharedGameData.KilledRobots + MSP.countKilledRobot);
								Application.LoadLevel ("menu1");
						}
						
						style.alignment = TextAnchor.MiddleCenter;
						
						// Button textures are drawn after the buttons, over the same two
						// rectangles.
						GUI.DrawTexture (new Rect (0.05f * windowPopup.width, 0.75f * windowPopup.height, 0.4f * windowPopup.width, 0.22f * windowPopup.height), SimpleBtn);
						GUI.DrawTexture (new Rect (0.55f * windowPopup.width, 0.75f * windowPopup.height, 0.4f * windowPopup.width, 0.22f * windowPopup.height), SimpleBtn);
						break;
				}
	}
}
