/*
 * Checks the game's start-up path: the loader, the menu and rules screens, and the saved progress
 * with its shared objects. Each test builds only the components it needs through the Scene
 * helpers. It then advances the engine with Host.Frame or Run and asserts on the loaded level, the
 * shown texts or the saved values.
 */
using UnityEngine;
using Xunit;

public class StartTests : Scene
{
	[Fact]
	public void LoaderPicksTheSpriteSetByHeightAndLoadsTheMenuAfterASecond()
	{
		// Width is height * 16 / 9 in integer arithmetic, so 480 gives 853 by 480.
		foreach (var (height, set) in new[] { (480, "1x"), (720, "2x"), (1080, "4x") }) {
			Host.Restart();
			Screen.SetResolution(height * 16 / 9, height, true);
			Add<loader>("loader");
			// At 0.02 s a step, Run(0.9f) is 45 frames. The menu must load after this but within
			// the next 0.2 s.
			Run(0.9f);
			Assert.Equal(set, tk2dSystem.CurrentPlatform);
			Assert.NotEqual("menuLoader", Application.loadedLevelName);
			Run(0.2f);
			Assert.Equal("menuLoader", Application.loadedLevelName);
		}
	}
}

public class MenuTests : Scene
{
	[Fact]
	public void SixButtonsLoadTheSixLevels()
	{
		// nth picks the second matching text, since two buttons each read "Level 1" and "Level 2".
		foreach (var (button, nth, level) in new[] { ("Level 1", 0, "1"), ("Level 2", 0, "2"), ("Level 3", 0, "3"),
			("Level 1", 1, "1Ab"), ("Level 2", 1, "2Ab"), ("Level 4", 0, "4Ab") }) {
			Add<Menu>("Menu");
			// Tap reads the texts shown by the last frame, so the menu needs one frame to draw
			// them first.
			Host.Frame(0.02f);
			Tap(button, nth);
			Assert.Equal(level, Application.loadedLevelName);
		}
	}

	[Fact]
	public void RulesSetsRobotStrengthFromTheSavedLevelAndLoadsItsScene()
	{
		PlayerPrefs.SetInt("Level", 3);
		var data = Gamedata();
		Add<Rules>("Rules").regulations = new Texture { name = "rules" };
		Host.Frame(0.02f);
		Assert.Equal((4, 2), (data.RobotAttackPower, data.RobotHP));
		Assert.Equal("1Ab", Application.loadedLevelName);
		Assert.True(Shows("rules"));
	}

	[Fact]
	public void ANewPlayerStartsAtTheFirstLevelAndLevelsCycleEverySix()
	{
		// A saved value of -1 means no "Level" key is written. That case comes first because
		// Host.Restart keeps PlayerPrefs, as the reload at 172 relies on.
		foreach (var (saved, level) in new[] { (-1, "1"), (6, "4Ab"), (7, "1") }) {
			Host.Restart();
			if (saved >= 0) PlayerPrefs.SetInt("Level", saved);
			Gamedata();
			Add<Rules>("Rules");
			Host.Frame(0.02f);
			Assert.Equal(level, Application.loadedLevelName);
		}
	}
}

public class SavedProgressTests : Scene
{
	[Fact]
	public void ProgressLoadsWithDefaultsAndTheSettersSaveIt()
	{
		var data = Gamedata();
		Host.Frame(0.02f);
		Assert.Equal(new[] { 1, 3, 0, 1, 1, 1, 0 }, new[] { data.WeaponPower, data.HealtCount, data.Coins, data.Gems, data.Level, data.Sound, data.KilledRobots });
		data.setGems(5);
		data.setCoins(120);
		data.setLevel(4);
		data.setKilledRobots(9);
		// Restart keeps PlayerPrefs, so the new GameData reads back the values the setters stored.
		Host.Restart();
		data = Gamedata();
		Host.Frame(0.02f);
		Assert.Equal(new[] { 5, 120, 4, 9 }, new[] { data.Gems, data.Coins, data.Level, data.KilledRobots });
	}

	[Fact]
	public void TheFirstGameDataAndLocalisationSurviveLevelLoadsAndSecondCopiesRemoveThemselves()
	{
		var data = Gamedata();
		var local = Add<LocalSkript>("Localization");
		Host.Frame(0.02f);
		Application.LoadLevel("1");
		Host.Frame(0.02f);
		var data2 = Gamedata();
		var local2 = Add<LocalSkript>("Localization");
		Host.Frame(0.02f);
		// A destroyed Unity object converts to false, so this checks that the first pair survived
		// the level load and the copies were removed.
		Assert.True(data && local);
		Assert.False(data2 || local2);
		Assert.Same(data, GameData.SharedGameData);
		Assert.Same(local, LocalSkript.SharedLocalSkript);
	}

	[Fact]
	public void TextsFollowTheSystemLanguageWithEnglishForOthers()
	{
		// German has no texts of its own and gets the English ones.
		foreach (var (language, menu, mission) in new[] { (SystemLanguage.Russian, "Меню", "Место: Сектор 5!\n\nЦель: Выжить 60 секунд!"),
			(SystemLanguage.Japanese, "メニュー", "場所：セクター5！\n\nミッション：60秒間生き残る！"),
			(SystemLanguage.German, "Menu", "Location: Sector 5!\n\nMission: Survive for 60 seconds!") }) {
			Host.Restart();
			Application.systemLanguage = language;
			var local = Add<LocalSkript>("Localization");
			Host.Frame(0.02f);
			Assert.Equal((menu, mission), (local.Menu(), local.quest(0)));
		}
	}

	[Fact]
	public void GemCountShowsTheGemsInRedAtNone()
	{
		var data = Gamedata();
		var text = Add<tk2dTextMesh>("Gems");
		text.gameObject.AddComponent<GemCount>();
		Host.Frame(0.02f);
		data.setGems(0);
		Host.Frame(0.02f);
		Assert.Equal(("0", Color.red), (text.text, text.color));
		data.setGems(2);
		Host.Frame(0.02f);
		Assert.Equal(("2", Color.white), (text.text, text.color));
	}

	[Fact]
	public void SoundOffMutesAllSoundAndAMissingGamedataLeavesItOn()
	{
		PlayerPrefs.SetInt("Sound", 0);
		var data = Gamedata();
		Add<SoundOFF>("Sound");
		Host.Frame(0.02f);
		Assert.Equal(0, AudioListener.volume);
		Object.Destroy(data.gameObject);
		// Two frames after GameData is gone, SoundOFF restores full volume.
		Run(0.04f);
		Assert.Equal(1, AudioListener.volume);
	}
}
