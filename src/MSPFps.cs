using UnityEngine;

/// <summary>
/// The player's life on the "Player" object: the "Hit" message from robots and other attackers
/// lowers it, a revive or a medicine restores it.
/// </summary>
public class MSPFps : MonoBehaviour {
		public int life = 100;
		public int countKilledRobot;						//RobotLive adds each kill
		public bool CompleteInit;
		public MSPControl MSPControl;						//HUD controls

		void Start () {
				CompleteInit = true;
		}

		public void Hit (int PowerofWeapon) {
				life -= PowerofWeapon;
		}

		public bool isLive () {
				return life > 0;
		}

		public bool littleLife () {
				return isLive () && life <= 30;
		}

		public void relive () {
				life = 100;
		}
}
