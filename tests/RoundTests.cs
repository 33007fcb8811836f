/*
 * Plays whole rounds through the control buttons and the on-screen windows, reached by Tap and
 * Shows, then checks what the game data and PlayerPrefs hold. Survive and A-to-B rounds share the
 * TimeScript clock made by Clock; results read after Host.Restart must have been saved.
 * PlayerTests covers life, firing, medicine and the medicine tutorial.
 */
using UnityEngine;
using Xunit;

public class RoundTests : Scene
{
	// The round's clock on the level's timer object, as a level sets it up beside the localisation
	// or, started on its own, without it.
	static TimeScript Clock(MSPFps player, bool ab, float seconds, bool localised = true)
	{
		// With localised false the clock runs without the LocalSkript object.
		if (localised) Add<LocalSkript>("Localization");
		player.MSPControl.timer.AddComponent<AudioSource>();
		var clock = player.MSPControl.timer.AddComponent<TimeScript>();
		clock.MSP = player;
		clock.AB = ab;
		clock.GameTime = seconds;
		clock.winSound = new AudioClip();
		clock.haha = new AudioClip();
		return clock;
	}

	[Fact]
	public void ASurviveRoundWonByTheClockSavesGemsCoinsLevelAndKillsForTheNextStart()
	{
		var data = Gamedata();
		data.RobotAttackPower = 60;
		var player = Player();
		var control = player.MSPControl;
		var clock = Clock(player, false, 3);
		var robot = Robot(new Vector3(0, 0, 5));
		// RobotAttackPower 60 lets the robot at z 5 kill the player within 0.7 s; the first revive
		// costs one gem.
		Run(0.7f);
		Assert.False(player.isLive());
		Tap("Revive -1");
		control.fireButton.SimulateClick();
		control.fireButton.SimulateClick();
		Run(0.1f);
		Assert.Equal(1, player.countKilledRobot);
		control.pauseButton.SimulateClick();
		Host.Frame(0.02f);
		Tap("Return");
		player.SendMessage("Hit", 50);
		control.medicineButton.SimulateClick();
		Assert.Equal(100, player.life);
		Run(3f);
		Assert.True(Shows("Killed robots"));
		// The clock running out wins a survive round: the tally shows and winSound plays at 0.3.
		Assert.Contains((clock.winSound, 0.3f), clock.audio.played);
		Tap("Menu");
		Assert.Equal("menu1", Application.loadedLevelName);
		Host.Restart();
		data = Gamedata();
		Host.Frame(0.02f);
		// Read after a restart: 0 gems, coins 2 * 27 + 2 * 11, level 2, one kill and 2 medicines.
		Assert.Equal(new[] { 0, 2 * 27 + 2 * 11, 2, 1, 2 }, new[] { data.Gems, data.Coins, data.Level, data.KilledRobots, data.HealtCount });
	}

	[Fact]
	public void InAToBTheClockOutLosesAndDyingOpensTheTallyWithoutBonus()
	{
		var data = Gamedata();
		var player = Player();
		var clock = Clock(player, true, 2, localised: false);
		player.countKilledRobot = 2;
		Run(2.2f);
		Assert.True(Shows("Revive -1") && Shows("Died"));
		Assert.Equal(0, Time.timeScale);
		// In A-to-B the clock running out loses, and Died plays haha at 0.4.
		Tap("Died");
		Host.Frame(0.02f);
		Assert.Contains((clock.haha, 0.4f), clock.audio.played);
		Tap("Menu");
		// No time bonus and level stays 1, against 2 * 27 + 30 * 11 and level 2 on reaching B.
		Assert.Equal(new[] { 2 * 27, 1, 2 }, new[] { data.Coins, data.Level, data.KilledRobots });
	}

	[Fact]
	public void EachReviveCostsOneGemMoreThanTheLastAndNeedsThemInHand()
	{
		PlayerPrefs.SetInt("Gems", 3);
		var data = Gamedata();
		var player = Player();
		Clock(player, false, 60);
		// With 3 gems, revives cost 1 then 2, leaving 0; the third needs 3, so the tap does
		// nothing and the player stays dead.
		foreach (var (price, gemsLeft) in new[] { (1, 2), (2, 0), (3, 0) }) {
			player.SendMessage("Hit", 100);
			Run(0.04f);
			Tap("Revive -" + price);
			Assert.Equal(gemsLeft, PlayerPrefs.GetInt("Gems"));
			Assert.Equal(price < 3, player.isLive());
		}
	}

	[Fact]
	public void ReachingBWinsAnAToBRoundAndPaysTheTimeLeftAsBonus()
	{
		var data = Gamedata();
		var player = Player();
		Clock(player, true, 30);
		player.MSPControl.timer.AddComponent<TimeSkriptAB>().player = player.gameObject;
		var b = Add<PointB>("B");
		b.transform.position = new Vector3(0, 0, 20);
		(b.pointRadius, b.collisionLayers, b.timer) = (2, -1, player.MSPControl.timer);
		Add<SphereCollider>("Robot").transform.position = new Vector3(0, 0, 19);
		player.countKilledRobot = 1;
		// The robot collider at z 19 sits inside B's radius 2 yet does not win, so B answers to
		// the player alone.
		Run(0.1f);
		Assert.False(Shows("You won!") || Shows("Time bonus"));
		player.transform.position = new Vector3(0, 0, 19);
		Run(3f);
		Assert.True(Shows("You won!") && Shows("Time bonus") && Shows("30"));
		Tap("Menu");
		Assert.Equal(new[] { 2 * 27 + 30 * 11, 2 }, new[] { data.Coins, data.Level });
	}

	[Fact]
	public void ThePauseWindowResumesOrLeavesWithTheKillsButNoCoins()
	{
		var data = Gamedata();
		var player = Player();
		var pause = player.MSPControl.pauseButton;
		Clock(player, false, 60);
		player.countKilledRobot = 3;
		Host.Frame(0.02f);
		Assert.True(Shows("60 sec"));
		pause.SimulateClick();
		Host.Frame(0.02f);
		// Pausing stops time and hides the pause button and the time label; Return restores time
		// and the button.
		Assert.Equal((0f, false, false), (Time.timeScale, pause.gameObject.activeSelf, Shows("60 sec")));
		Tap("Return");
		Assert.Equal((1f, true), (Time.timeScale, pause.gameObject.activeSelf));
		pause.SimulateClick();
		Host.Frame(0.02f);
		Tap("Menu");
		// Leaving from pause keeps the 3 kills but pays no coins.
		Assert.Equal((0, 3, "menu1"), (data.Coins, data.KilledRobots, Application.loadedLevelName));
	}

	[Fact]
	public void TheAToBLabelCountsDownAndTellsTheOutcome()
	{
		var player = Player();
		var label = player.MSPControl.timer.AddComponent<TimeSkriptAB>();
		label.player = player.gameObject;
		label.GameTime = 20;
		Host.Frame(0.02f);
		Assert.True(Shows("20 sec"));
		Run(1.1f);
		Assert.True(Shows("19 sec"));
		player.MSPControl.pauseButton.SimulateClick();
		Host.Frame(0.02f);
		Assert.True(Shows("Pause"));
		// The label switches from Pause to Time is up as soon as GameTime is 0, and to You're dead
		// when the player dies with time left.
		label.GameTime = 0;
		Host.Frame(0.02f);
		Assert.True(Shows("Time is up!"));
		label.GameTime = 5;
		player.SendMessage("Hit", 100);
		Host.Frame(0.02f);
		Assert.True(Shows("You're dead"));
	}

	[Fact]
	public void ThePauseButtonOpensAWindowThatReturnsOrGoesBackToTheMenu()
	{
		var player = Player();
		var control = player.MSPControl;
		Add<Pause>("Pause").Msp = player;
		Host.Frame(0.02f);
		control.pauseButton.SimulateClick();
		Host.Frame(0.02f);
		Assert.Equal((true, 0f), (control.PauseStatus, Time.timeScale));
		Tap("Return");
		Assert.Equal((false, 1f, true), (control.PauseStatus, Time.timeScale, control.pauseButton.gameObject.activeSelf));
		control.pauseButton.SimulateClick();
		Host.Frame(0.02f);
		Tap("Back in menu");
		Assert.Equal("menu1", Application.loadedLevelName);
	}
}

public class PlayerTests : Scene
{
	[Fact]
	public void HitsLowerLifeTheFireButtonShootsAheadAndMedicineHeals()
	{
		// The saved WeaponPower of 3 becomes one shot's damage: 3 on the target ahead, 0 on the
		// copy behind.
		PlayerPrefs.SetInt("WeaponPower", 3);
		var data = Gamedata();
		var player = Player();
		var ahead = Add<TargetMSP>("Ahead");
		ahead.transform.position = new Vector3(0, 0, 5);
		ahead.gameObject.AddComponent<SphereCollider>();
		var behind = Object.Instantiate(ahead.gameObject, new Vector3(0, 0, -5), Quaternion.identity) as GameObject;
		Host.Frame(0.02f);
		player.SendMessage("Hit", 75);
		Assert.Equal(25, player.life);
		player.MSPControl.fireButton.SimulateClick();
		Assert.Equal((3, 0), (ahead.hit, behind.GetComponent<TargetMSP>().hit));
		player.MSPControl.medicineButton.SimulateClick();
		Assert.Equal((100, 2, 2), (player.life, data.HealtCount, PlayerPrefs.GetInt("HealtCount")));
		// With no medicine left the button does nothing and life stays 25.
		data.setHealtCount(0);
		player.SendMessage("Hit", 75);
		player.MSPControl.medicineButton.SimulateClick();
		Assert.Equal(25, player.life);
	}

	[Fact]
	public void LifeIsLowAtThirtyOrLessWhileAliveAndAReviveRestoresIt()
	{
		var player = Player();
		Host.Frame(0.02f);
		// Life 31 is not low, 30 is, and 0 counts as dead rather than low; relive restores 100.
		player.Hit(69);
		Assert.False(player.littleLife());
		player.Hit(1);
		Assert.True(player.littleLife());
		player.Hit(30);
		Assert.False(player.isLive() || player.littleLife());
		player.relive();
		Assert.Equal((true, 100), (player.isLive(), player.life));
	}

	static MedicineTutorial Tutorial(MSPFps player)
	{
		var tutorial = Add<MedicineTutorial>("Tutorial");
		tutorial.msp = player;
		tutorial.medicine = player.MSPControl.medicineButton.gameObject;
		tutorial.arrow = new GameObject("Arrow");
		tutorial.curtain = Add<tk2dSprite>("Curtain");
		return player.MSPControl.medicineTutorial = tutorial;
	}

	[Fact]
	public void LowLifeStartsTheMedicineTutorialAndTheMedicineEndsItForGood()
	{
		Gamedata();
		var player = Player();
		var tutorial = Tutorial(player);
		Host.Frame(0.02f);
		Assert.False(tutorial.medicine.activeSelf);
		player.SendMessage("Hit", 70);
		Run(0.3f);
		// Life 30 starts the tutorial: time slows to 0.15, the medicine button and arrow appear,
		// the curtain sits at alpha 0.9.
		Assert.Equal(0.15f, Time.timeScale);
		Assert.True(tutorial.medicine.activeSelf && tutorial.arrow.activeSelf);
		Assert.Equal(0.9f, tutorial.curtain.color.a, 3);
		player.MSPControl.medicineButton.SimulateClick();
		Host.Frame(0.02f);
		// Using the medicine restores time and removes the tutorial; after a restart a fresh one
		// is gone after its first frame, so the outcome is saved.
		Assert.Equal((1f, false, false), (Time.timeScale, tutorial.arrow.activeSelf, (bool)tutorial));
		Host.Restart();
		Gamedata();
		tutorial = Tutorial(Player());
		Host.Frame(0.02f);
		Assert.False(tutorial);
	}
}
