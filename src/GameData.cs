using UnityEngine;

/// <summary>
/// Reads saved progress from PlayerPrefs, with defaults used only when a key has never been stored.
/// </summary>
public class SavedGameData : MonoBehaviour {
		public int WeaponPower;
		public int HealtCount;     
		public int Coins;	
		public int Gems;
		public int Level;

		void Awake () {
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
						Level = 0;
				}
	}
}
