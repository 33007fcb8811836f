/*
 * Shows hit-direction indicators and a low-health flash. Setting backAttack, leftAttack or
 * rigthAttack makes FixedUpdate show the matching sprite at alpha 0.8, fade it by a fifth per
 * second and hide it once the alpha reaches zero. OnGUI tints a texture red on each side edge,
 * resets it to 0.5 alpha while MSP.littleLife() is true, and fades it by a tenth per second.
 */
using UnityEngine;

public class ShotInfoOnScreen : MonoBehaviour {
		public tk2dSprite left;                            //Объект индикатора удара
		public tk2dSprite rigth;
		public tk2dSprite down;
		public bool backAttack;							//Условие включения индикатора
		public bool leftAttack;
		public bool rigthAttack;

		private float backAlfa;    						//Альфа индикаторa
		private float rigthAlfa;
		private float leftAlfa;

		private float alfa;
		private float beginTime;
		public Texture cub;
		public MSPFps MSP;
		
		void Start () {
				
		}
	
		void OnGUI () {			    
				// OnGUI runs on every GUI event, which can happen several times a frame, and each
				// call subtracts its own share.
				alfa -= Time.deltaTime / 10;
				if (alfa < 0)
						alfa = 0;

				// beginTime limits the pulse to once every 2 seconds: with low life the alpha
				// resets at t=10, then no earlier than just after t=12.
				if (MSP.littleLife () && (Time.time - beginTime > 2)) {
						alfa = 0.5f;
						beginTime = Time.time;
				}
				GUI.color = new Color (1.0f, 0.0f, 0.0f, alfa);
				// Each square is 0.8 of the screen height and centred on the left or right edge,
				// so half of each is on screen.
				GUI.DrawTexture (new Rect (-0.4f * Screen.height, 0.1f * Screen.height, 0.8f * Screen.height, 0.8f * Screen.height), cub);
				GUI.DrawTexture (new Rect (Screen.width - 0.4f * Screen.height, 0.1f * Screen.height, 0.8f * Screen.height, 0.8f * Screen.height), cub);
		}

		void FixedUpdate () {
				backAlfa -= Time.deltaTime / 5;
				rigthAlfa -= Time.deltaTime / 5;
				leftAlfa -= Time.deltaTime / 5;
				
				// Fading runs before the flag checks, so a hit in this same step still comes back
				// at 0.8 and turns its sprite back on.
				if (backAlfa < 0) {
						backAlfa = 0;
						down.gameObject.SetActive (false);
				}

				if (rigthAlfa < 0) {
						rigthAlfa = 0;
						rigth.gameObject.SetActive (false);
				}

				if (leftAlfa < 0) {
						leftAlfa = 0;
						left.gameObject.SetActive (false);
				}

				// Each flag is cleared as soon as it is read, so one hit shows once and does not
				// keep the alpha pinned.
				if (backAttack) {
						backAlfa = 0.8f;
						backAttack = false;
						down.gameObject.SetActive (true);
			
				}

				if (rigthAttack) {
						rigthAlfa = 0.8f;
						rigthAttack = false;
						rigth.gameObject.SetActive (true);
			
				}

				if (leftAttack) {
						leftAlfa = 0.8f;
						leftAttack = false;
						left.gameObject.SetActive (true);
			
				}

				left.color = new Color (1.0f, 1.0f, 1.0f, leftAlfa);
				rigth.color = new Color (1.0f, 1.0f, 1.0f, rigthAlfa);
				down.color = new Color (1.0f, 1.0f, 1.0f, backAlfa);
		}
}
