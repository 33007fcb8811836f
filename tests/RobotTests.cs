/*
 * Sets up players and robots through the Scene helpers and checks death stages, shooting, hit
 * indicators, walking and spawning by the objects, sounds and animator values present after set
 * times. Each stage is checked in a window, so changing a delay moves an assert to the other side
 * of a Run.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class RobotTests : Scene
{
	[Fact]
	public void ARobotDiesPastMaxhitCountsOneKillAndGoesInStages()
	{
		Gamedata();
		var player = Player();
		var robot = Robot(new Vector3(30, 0, 0));
		Host.Frame(0.02f);
		// The first Hit(1) leaves the robot alive and the second kills it, counted once in
		// countKilledRobot even after the robot is gone.
		robot.Hit(1);
		Assert.True(robot.isLive());
		robot.Hit(1);
		Run(0.1f);
		Assert.Equal(1, player.countKilledRobot);
		Assert.Null(GameObject.Find("Electric(Clone)"));
		// Electric appears between 0.1 and 0.6 s; by 3.6 s Explosion replaces it with the mesh
		// hidden, and by 5.1 s the robot compares false, destroyed.
		Run(0.5f);
		Assert.NotNull(GameObject.Find("Electric(Clone)"));
		Assert.Contains(robot.audio.played, p => robot.failSound.Contains(p.clip));
		Run(3f);
		Assert.Null(GameObject.Find("Electric(Clone)"));
		Assert.NotNull(GameObject.Find("Explosion(Clone)"));
		Assert.False(robot.GetComponentInChildren<SkinnedMeshRenderer>().enabled);
		Assert.Contains((robot.DeadSound, 1f), robot.audio.played);
		Run(1.5f);
		Assert.False(robot);
		Assert.Equal(1, player.countKilledRobot);
	}

	[Fact]
	public void ARobotShootsThePlayerInSightAndRangeOnly()
	{
		Gamedata();
		var player = Player();
		var shooter = Robot(new Vector3(0, 0, 10));
		// The robot at z -40 is out of range and the one at x 10 is behind the wall at x 5, so
		// only the shooter fires: life 98 and one shot sound.
		Robot(new Vector3(0, 0, -40));
		Robot(new Vector3(10, 0, 0));
		Add<SphereCollider>("Wall").transform.position = new Vector3(5, 1, 0);
		Run(0.35f);
		Assert.Equal(98, player.life);
		Assert.Single(shooter.audio.played);
		Assert.NotNull(GameObject.Find("Shot(Clone)"));
	}

	[Fact]
	public void ShotsFromTheSidesAndBehindLightTheirIndicators()
	{
		foreach (var (x, z, lit) in new[] { (10, 0, "rigth"), (-10, 0, "left"), (0, -10, "down"), (0, 10, "") }) {
			Host.Restart();
			Gamedata();
			var player = Player();
			Robot(new Vector3(x, 0, z));
			Run(0.4f);
			Assert.True(player.life < 100);
			// The found names must equal lit exactly, so an extra indicator fails too; a shot from
			// ahead lights none.
			Assert.Equal(lit, string.Concat(new[] { "left", "rigth", "down" }.Where(n => GameObject.Find(n) != null)));
		}
	}

	[Fact]
	public void ARobotWalksToThePlayerWithStepsPausesForItsFirstHitAndFallsDead()
	{
		Gamedata();
		Player();
		var robot = Robot(new Vector3(0, 0, 15));
		var anim = robot.GetComponent<Animator>();
		robot.GetComponent<MyRobotAttakedPlayer>().AttackDistance = 2;
		Run(1f);
		Assert.InRange(robot.transform.position.z, 11.9f, 12.1f);
		Assert.Equal(1, anim.GetFloat("Speed"), 3);
		Assert.Contains(robot.audio.played, p => p.clip == robot.GetComponent<MyRobotControlSkript>().step);
		robot.Hit(1);
		Run(0.1f);
		Vector3 stopped = robot.transform.position;
		// From z 15 the robot walks about 3 units in 1 s; the first hit stops it with Emotion on
		// and Speed 0, holds it for 0.5 s, and clears Emotion by about 1.1 s.
		Assert.Equal((true, 0f), (anim.GetBool("Emotion"), anim.GetFloat("Speed")));
		Run(0.5f);
		Assert.Equal(stopped, robot.transform.position);
		Run(0.5f);
		Assert.False(anim.GetBool("Emotion"));
		robot.Hit(5);
		Run(0.1f);
		// Death drops the controller height to 0.1 and tilts the body 10 degrees about x.
		Assert.Equal((true, 0.1f), (anim.GetBool("Dead"), robot.GetComponent<CharacterController>().height));
		Assert.Equal(10, robot.transform.eulerAngles.x, 3);
	}

	[Fact]
	public void TheFirstHeadShotKillsAndItsEffectGoesAfterThreeSeconds()
	{
		Gamedata();
		var player = Player();
		player.transform.position = new Vector3(0, 2, 0);
		var robot = Robot(new Vector3(0, 0, 5));
		Host.Frame(0.02f);
		// With the player at y 2, two fire clicks must set hit to 1000 and kill; the HeadShot
		// effect lasts between 2.9 and 3.1 s.
		player.MSPControl.fireButton.SimulateClick();
		player.MSPControl.fireButton.SimulateClick();
		Assert.Equal(1000, robot.hit);
		Assert.False(robot.isLive());
		Run(2.9f);
		Assert.NotNull(GameObject.Find("HeadShot(Clone)"));
		Run(0.2f);
		Assert.Null(GameObject.Find("HeadShot(Clone)"));
	}

	[Fact]
	public void MeshenAndZombieShootInRangeWhileTheirHitTotalIsFiveOrLess()
	{
		Gamedata();
		var player = Player();
		var meshen = Add<TargetMSP>("Meshen");
		meshen.transform.position = new Vector3(0, 0, 5);
		var meshenGun = meshen.gameObject.AddComponent<AttackingPlayerMeshen>();
		meshenGun.AttackDistance = 10;
		meshenGun.WeaponPower = 5;
		meshenGun.Sparkle = new GameObject("Sparkle");
		meshenGun.Hit = new GameObject("Shot");
		var zombie = Add<ZombieLive>("Zombie");
		zombie.transform.position = new Vector3(0, 0, -5);
		zombie.hit = 6;
		var zombieGun = zombie.gameObject.AddComponent<AttackingPlayerZombie>();
		zombieGun.AttackDistance = 10;
		zombieGun.WeaponPower = 7;
		zombieGun.Sparkle = meshenGun.Sparkle;
		zombieGun.Hit = meshenGun.Hit;
		// The zombie's hit of 6 is above five, so only the meshen's 5 lands, 100 to 95; once the
		// zombie's hit is 0, its 7 takes life to 88.
		Run(0.6f);
		Assert.Equal(95, player.life);
		Assert.NotNull(GameObject.Find("Sparkle(Clone)"));
		meshen.SendMessage("Hit", 1);
		zombie.hit = 0;
		Run(0.4f);
		Assert.Equal(88, player.life);
	}

	[Fact]
	public void TheSpawnerMakesTheRobotsUpFrontAndWakesOneEveryIntervalAtEverySpawnPoint()
	{
		var prefab = Add<SphereCollider>("Robot").gameObject;
		prefab.layer = 8;
		prefab.SetActive(false);
		var spawner = Add<LevelSurviveTime>("Spawner");
		spawner.RobotPrefub = prefab;
		spawner.maxNumberOfBirth = 30;
		spawner.birthCount = 2;
		spawner.pointOfBirth = new[] { 0, 20, 40 }.Select(x => new GameObject("Point") { transform = { position = new Vector3(x, 0, 0) } }).ToArray();
		// Counts the layer-8 colliders the cast finds at each spawn point.
		int[] Awake() => spawner.pointOfBirth.Select(p => Physics.SphereCastAll(p.transform.position, 0.1f, Vector3.up, 0, 1 << 8).Length).ToArray();
		Host.Frame(0.02f);
		Assert.Equal(0, Awake().Sum());
		Run(0.52f);
		// One robot is awake after about 0.54 s, three after 1.64 s, and thirty, the
		// maxNumberOfBirth, after 15 s more, with none of the three points empty.
		Assert.Equal(1, Awake().Sum());
		Run(1.1f);
		Assert.Equal(3, Awake().Sum());
		Run(15f, 0.1f);
		Assert.Equal(30, Awake().Sum());
		Assert.DoesNotContain(0, Awake());
	}
}
