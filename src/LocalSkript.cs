/*
 * Gives UI and mission text in Russian, Japanese or English, picked from the device's system
 * language. The first instance becomes a shared static one that lives across scene loads. Each
 * text method switches on the language read in Awake, and any other language gets the English
 * default case.
 */
using UnityEngine;
using System.Resources;

public class LocalSkript : MonoBehaviour {

	/// <summary>
	/// Set by the first instance to wake. Later instances leave it as it is and destroy themselves.
	/// </summary>
	public static LocalSkript SharedLocalSkript { get; set; }

	/// <summary>
	/// Holds the SystemLanguage enum name, such as "Russian". It stays null until Awake runs, and a
	/// null switch value goes to the default case, so calls made before then return English.
	/// </summary>
	private string Language;

	void Awake(){
		// Any later copy removes its whole GameObject and returns before it can replace the shared
		// instance or read the language.
		if (SharedLocalSkript != null) {
			Destroy (this.gameObject);
			return;
		}
		SharedLocalSkript = this;
		// Keeps the shared instance alive across scene changes, which is why copies found on later
		// loads must be destroyed above.
		DontDestroyOnLoad (this);
		// Read only once, so a language change while the game runs is not picked up.
		Language = Application.systemLanguage.ToString();
	}

	void Start(){
	}

	/// <summary>
	/// Returns the location and mission text for level k, with k from 0 to 5. Any other k, negative
	/// ones included, gets the English Sector 5 survive text whatever the language is.
	/// </summary>
	public string quest(int k){
		if (k == 0) {
			switch(Language) {
			case "Russian":
				// The double \n puts a blank line between the location and the mission.
				return "Место: Сектор 5!\n\nЦель: Выжить 60 секунд!";
			case "Japanese":
				return "場所：セクター5！\n\nミッション：60秒間生き残る！";
			default:
				return "Location: Sector 5!\n\nMission: Survive for 60 seconds!";
			}
		} else if (k == 1) {
			switch(Language) {
			case "Russian":
				return "Место: Восточное крыло!\n\nЦель: Выжить 60 секунд!";
			case "Japanese":
				return "場所：イーストウィング！\n\nミッション：60秒間生き残る！";
			default:
				return "Location: East Wing!\n\nMission: Survive for 60 seconds!";
			}
		} else if (k == 2) {
			switch(Language) {
			case "Russian":
				return "Место: Коридор А43С!\n\nЦель: Дойти до контрольной \nточки за 90 секунд!";
			case "Japanese":
				return "場所：回廊 A43S!\n\nミッション：90秒でチェックポイントに到達する！";
			default:
				return "Location: Corridor A43S!\n\nMission: To reach the checkpoint \n in 90 seconds!";
			}
		} else if (k == 3) {
			switch(Language) {
			case "Russian":
				return "Место: Сектор 5!\n\nЦель: Дойти до контрольной \nточки за 90 секунд!";
			case "Japanese":
				return "場所：セクター場所：セクター5！ \n\n ミッション：90秒でチェックポイントを\nに到達するための！";
			default:
				return "Location: Sector 5!\n\nMission: To reach the checkpoint \n in 90 seconds!";
			}
		} else if (k == 4) {
			switch(Language) {
			case "Russian":
				return "Место: Сектор 8!\n\nЦель: Выжить 60 секунд!";
			case "Japanese":
				return "場所：セクター8！\n\nミッション：60秒間生き残る！";
			default:
				return "Location: Sector 8!\n\nMission: Survive for 60 seconds!";
			}
		} else if (k == 5) {
			switch(Language) {
			case "Russian":
				return "Место: Ремонтный цех!\n\nЦель: Дойти до контрольной \nточки за 90 секунд!";
			case "Japanese":
				return "場所：メンテナンスホール！\n\nミッション：90秒でチェックポイントを\nに到達するための！";
			default:
				return "Location: Maintenance hall!\n\nMission: To reach the checkpoint \n in 90 seconds!";
			}
		}return "Location: Sector 5!\n\nMission: Survive for 60 seconds!";
	}

	/// <summary>
	/// Each method from here on returns one fixed label per language, with English as the default.
	/// None takes input or changes state.
	/// </summary>
	public string sec(){
		switch(Language) {
		case "Russian":
			return "сек";
		case "Japanese":
			return "2番目の";
		default:
			return "sec";
		}
	}

	public string count(){
		switch(Language) {
		case "Russian":
			return "Количество";
		case "Japanese":
			return "カウント";
		default:
			return "Count";
		}

	}

	public string moreGames(){
		switch(Language) {
		case "Russian":
			return "Больше игр";
		case "Japanese":
			return "より多くのゲーム";
		default:
			return "More Games";	
		}
	}

	public string weaponPower(){
		switch(Language) {
		case "Russian":
			return "Мощь оружия";
		case "Japanese":
			return "武器のパワー";
		default:
			return "Weapon power";
		}
	}
	
	public string MissionComplete() {
		
		switch(Language) {
		case "Russian":
			return "Миссия выполнена";
		case "Japanese":
			return "完全なミッション";
		default:
			return "Mission complete";
		}
	}

	public string Revive(){
		switch(Language) {
		case "Russian":
			return "Ожить";
		case "Japanese":
			return "上昇";
		default:
			return "Revive";
		}
	}

	public string gem(){
		switch(Language) {
		case "Russian":
			return "камня";
		case "Japanese":
			return "石";
		default:
			return "gems";
		}
	}

	public string Died(){
		switch(Language) {
		case "Russian":
			return "Умереть";
		case "Japanese":
			return "死ぬ";
		default:
			return "Died";
		}
	}

	public string Killed(){
		switch(Language) {
		case "Russian":
			return "Убито";
		case "Japanese":
			return "殺さ";
		default:
			return "Killed";
		}
	}

	/// <summary>
	/// In every language the text equals the Killed text, a space, then the robots text, but it is
	/// kept as its own literal and not built from those calls.
	/// </summary>
	public string KilledRobots(){
		switch(Language) {
		case "Russian":
			return "Убито роботов";
		case "Japanese":
			return "殺さ ロボット";
		default:
			return "Killed robots";
		}
	}
	
	public string robots(){
		switch(Language) {
		case "Russian":
			return "роботов";
		case "Japanese":
			return "ロボット";
		default:
			return "robots";
		}
	}
	
	public string Timee(){
		switch(Language) {
		case "Russian":
			return "Временной";
		case "Japanese":
			return "時間";
		default:
			return "Time";
		}
	}

	public string bonus(){
		switch(Language) {
		case "Russian":
			return "бонус";
		case "Japanese":
			return "ボーナス";
		default:
			return "bonus";
		}
	}

	/// <summary>
	/// Like KilledRobots, each text here is the Timee text, a space and the bonus text, written out
	/// as one literal.
	/// </summary>
	public string Timebonus(){
		switch(Language) {
		case "Russian":
			return "Временной бонус";
		case "Japanese":
			return "時間 ボーナス";
		default:
			return "Time bonus";
		}
	}

	public string Coins(){
		switch(Language) {
		case "Russian":
			return "Монеты";
		case "Japanese":
			return "コイン";
		default:
			return "Coins";
		}
	}

	public string Menu(){
		switch(Language) {
		case "Russian":
			return "Меню";
		case "Japanese":
			return "メニュー";
		default:
			return "Menu";
		}
	}

	public string Pause(){
		switch(Language) {
		case "Russian":
			return "Пауза";
		case "Japanese":
			return "一時停止";
		default:
			return "Pause";
		}
	}

	/// <summary>
	/// Return and Back give the same Russian text but differ in English and Japanese.
	/// </summary>
	public string Return(){
		switch(Language) {
		case "Russian":
			return "Назад";
		case "Japanese":
			return "戻る";
		default:
			return "Return";
		}
	}

	public string Accept(){
		switch(Language) {
		case "Russian":
			return "Принять";
		case "Japanese":
			return "受け入れる";
		default:
			return "Accept";
		}
	}

	public string Shop(){
		switch(Language) {
		case "Russian":
			return "Магазин";
		case "Japanese":
			return "ショップ";
		default:
			return "Shop";
		}
	}

	public string Back(){
		switch(Language) {
		case "Russian":
			return "Назад";
		case "Japanese":
			return "バック";
		default:
			return "Back";
		}
	}

	public string On(){
		switch(Language) {
		case "Russian":
			return "Вкл";
		case "Japanese":
			return "上の";
		default:
			return "On";
		}
	}

	public string Off(){
		switch(Language) {
		case "Russian":
			return "Выкл";
		case "Japanese":
			return "オフ";
		default:
			return "Off";
		}
	}

	public string Upgrade(){
		switch(Language) {
		case "Russian":
			return "Улучшить";
		case "Japanese":
			return "アドバンス";
		default:
			return "Upgrade";
		}
	}

	public string Play(){
		switch(Language) {
		case "Russian":
			return "Старт";
		case "Japanese":
			return "遊ぶ";
		default:
			return "Play";
		}
	}

	/// <summary>
	/// The English text this returns is "Buy", which differs from the method name.
	/// </summary>
	public string Bay(){
		switch(Language) {
		case "Russian":
			return "Купить";
		case "Japanese":
			return "ベイ";
		default:
			return "Buy";
		}
	}

	public string FreeG(){
		switch(Language) {
		case "Russian":
			return "Бесплатные";
		case "Japanese":
			return "無料の宝石";
		default:
			return "Free";
		}
	}

	public string Achiv(){
		switch(Language) {
		case "Russian":
			return "Достижения";
		case "Japanese":
			return "実績";
		default:
			return "Achievments";
		}
	}

	public string Leaders(){
		switch(Language) {
		case "Russian":
			return "Лидеры";
		case "Japanese":
			return "リーダー";
		default:
			return "Leaders";
		}
	}
}
