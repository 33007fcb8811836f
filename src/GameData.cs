using UnityEngine;

/// <summary>
/// Reads saved progress from PlayerPrefs, with defaults used only when a key has never been stored.
/// The first copy is shared and survives level loads; the setters save what they set.
/// </summary>
public class GameData : MonoBehaviour {
		public static GameData SharedGameData { get; set; }

		public int WeaponPower;
		public int HealtCount;     
		public int Coins;	
		public int Gems;
		public int Level;
		public int Sound;
		public int KilledRobots;

		// Rules sets these from the level; until then they hold what it gives for level 1.
		public int RobotHP = 1;
		public int RobotAttackPower = 2;

		// Scene names in the mission order of LocalSkript.quest.
		public string[] Levels = { "1", "2", "1Ab", "2Ab", "3", "4Ab" };

		void Awake () {
				if (SharedGameData != null) {
						Destroy (this.gameObject);
						return;
				}
				SharedGameData = this;
				DontDestroyOnLoad (this);

				if (PlayerPrefs.HasKey ("WeaponPower")) {
						WeaponPower = PlayerPrefs.GetInt ("WeaponPower");
				} else {
						WeaponPower = 1;
				}

				if (PlayerPrefs.HasKey ("HealtCount")) {
						HealtCount = PlayerPrefs.GetInt ("HealtCount");
				} else {
						HealtCount = 3;
				}

				if (PlayerPrefs.HasKey ("Coins")) {
						Coins = PlayerPrefs.GetInt ("Coins");
				} else {
						Coins = 0;
				}

				if (PlayerPrefs.HasKey ("Gems")) {
						Gems = PlayerPrefs.GetInt ("Gems");
				} else {
						// A new player starts with one gem.
						Gems = 0 + 1;
				}

				if (PlayerPrefs.HasKey ("Level")) {
						Level = PlayerPrefs.GetInt ("Level");
				} else {
						Level = 1;
				}

				if (PlayerPrefs.HasKey ("Sound")) {
						Sound = PlayerPrefs.GetInt ("Sound");
				} else {
						Sound = 1;
				}

				if (PlayerPrefs.HasKey ("KilledRobots")) {
						KilledRobots = PlayerPrefs.GetInt ("KilledRobots");
				} else {
						KilledRobots = 0;
				}
	}

		public void setGems (int gems) {
				Gems = gems;
				PlayerPrefs.SetInt ("Gems", gems);
		}

		public void setCoins (int coins) {
				Coins = coins;
				PlayerPrefs.SetInt ("Coins", coins);
		}

		public void setLevel (int level) {
				Level = level;
				PlayerPrefs.SetInt ("Level", level);
		}

		public void setKilledRobots (int killedRobots) {
				KilledRobots = killedRobots;
				PlayerPrefs.SetInt ("KilledRobots", killedRobots);
		}

		public void setHealtCount (int healtCount) {
				HealtCount = healtCount;
				PlayerPrefs.SetInt ("HealtCount", healtCount);
		}
}
