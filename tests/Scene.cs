using System.Linq;
using UnityEngine;
using Xunit;

// The engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// A new install of the game for each test, and the objects that the levels share.
/// </summary>
public abstract class Scene
{
	protected Scene()
	{
		PlayerPrefs.DeleteAll();
		Host.Restart();
		Screen.SetResolution(1280, 720, true);
		Application.systemLanguage = SystemLanguage.English;
	}

	protected static T Add<T>(string name) where T : Component => new GameObject(name).AddComponent<T>();

	protected static void Run(float seconds, float step = 0.02f)
	{
		for (int i = 0; i < seconds / step - 0.01f; i++) Host.Frame(step);
	}

	protected static bool Shows(string text) => Host.Shown.Any(s => s.text == text);

	// Taps the centre of a text shown by the last frame; the button there answers in the next one.
	protected static void Tap(string text, int nth = 0)
	{
		Rect r = Host.Shown.Where(s => s.text == text).ElementAt(nth).rect;
		Host.Click(r.x + r.width / 2, r.y + r.height / 2);
		Host.Frame(0.02f);
	}

	protected static void Near(Vector3 expected, Vector3 actual) =>
		Assert.True(Vector3.Distance(expected, actual) < 1e-3f, expected + " != " + actual);

	protected static GameData Gamedata() => Add<GameData>("Gamedata");

	// The player with its collider, hit indicators and HUD controls.
	protected static MSPFps Player()
	{
		var player = Add<MSPFps>("Player");
		player.tag = "Player";
		player.gameObject.AddComponent<SphereCollider>();
		var info = player.gameObject.AddComponent<ShotInfoOnScreen>();
		info.MSP = player;
		info.left = Add<tk2dSprite>("left");
		info.rigth = Add<tk2dSprite>("rigth");
		info.down = Add<tk2dSprite>("down");
		var control = player.MSPControl = Add<MSPControl>("HUD");
		control.pauseButton = Add<tk2dUIItem>("pause");
		control.fireButton = Add<tk2dUIItem>("fire");
		control.medicineButton = Add<tk2dUIItem>("medicine");
		control.timer = new GameObject("Timer");
		return player;
	}

	// A robot as the levels place it: body, head, health, attack and movement.
	protected static RobotLive Robot(Vector3 position)
	{
		var robot = Add<CharacterController>("Robot").gameObject;
		robot.transform.position = position;
		robot.AddComponent<Animator>();
		robot.AddComponent<AudioSource>();
		var live = robot.AddComponent<RobotLive>();
		live.material = new Material[13];
		live.failSound = new[] { new AudioClip(), new AudioClip(), new AudioClip() };
		live.DeadSound = new AudioClip();
		live.ExpPrefub = new GameObject("Explosion");
		live.ElectricPrefub = new GameObject("Electric");
		Add<SkinnedMeshRenderer>("Body").transform.parent = robot.transform;
		var attack = robot.AddComponent<MyRobotAttakedPlayer>();
		attack.robotLive = live;
		attack.collyer = -1;
		attack.AttackDistance = 20;
		attack.fireRate = 0.3f;
		attack.Hit = new GameObject("Shot");
		attack.shootSound = new AudioClip();
		var control = robot.AddComponent<MyRobotControlSkript>();
		control.robotLive = live;
		control.myRobotAttakedPlayer = attack;
		control.step = new AudioClip();
		var head = Add<MyRobotHeadShoot>("Head");
		head.transform.parent = robot.transform;
		head.transform.localPosition = new Vector3(0, 2, 0);
		head.gameObject.AddComponent<SphereCollider>();
		head.robotLive = live;
		head.myRobotCntrl = control;
		head.HeadShootPrefub = new GameObject("HeadShot");
		return live;
	}
}
