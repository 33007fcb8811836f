/*
 * Builds small scenes around the map, radar, door, HUD, ship and effect components, steps them
 * with Host.Frame or Run, and checks the transforms, colours and flags they leave. Vectors go
 * through Near and angles through a decimal count, so float drift passes while a wrong sign or
 * axis fails.
 */
using UnityEngine;
using Xunit;

public class MapTests : Scene
{
	[Fact]
	public void TheMapArrowPointsAlongThePathToB()
	{
		new GameObject("B").transform.position = new Vector3(-10, 0, 0);
		var level = Add<LevelFromAtoB>("Level");
		level.Map = new GameObject("Map");
		level.pointPrefub = new GameObject("Point");
		Host.Frame(0.02f);
		Near(new Vector3(-0.38f, 0, -10), level.Map.transform.GetChild(0).localPosition);
	}

	[Fact]
	public void TheRadarArrowTurnsTowardsBAheadOrBehind()
	{
		var b = new GameObject("B");
		var radar = Add<ArrowOnRadar>("Radar");
		radar.arrow = Add<tk2dSprite>("Arrow");
		// B ahead at z 10 must leave the arrow at 183 degrees, and B behind at z -10 at 3 degrees,
		// to two decimals.
		foreach (var (z, angle) in new[] { (10, 183f), (-10, 3f) }) {
			b.transform.position = new Vector3(0, 0, z);
			Run(0.6f);
			Assert.Equal(angle, radar.arrow.transform.localRotation.eulerAngles.z, 2);
		}
	}

	[Fact]
	public void TheRadarMarksEachObjectFoundAndTurnsWithThePlayer()
	{
		var radar = Add<Rodar>("Player");
		radar.rodarRadius = 20;
		// 1 << 8 is 256, a mask of layer 8 alone, the layer both robots get below.
		radar.collisionLayers = 1 << 8;
		radar.Map = new GameObject("Map");
		radar.PointOnRadarPrefub = new GameObject("Marker");
		radar.transform.rotation = Quaternion.Euler(0, 90, 0);
		var far = Add<SphereCollider>("Robot");
		far.transform.position = new Vector3(10, 0, 0);
		var near = Object.Instantiate(far.gameObject, new Vector3(0, 0, 5), Quaternion.identity) as GameObject;
		far.gameObject.layer = near.layer = 8;
		Host.Frame(0.02f);
		var map = radar.Map.transform;
		Assert.Equal(2, map.childCount);
		// The robot 10 units away maps to 0.19 and the one 5 units away to 0.095, so a marker's
		// offset is proportional to distance; the player's 90 degree turn about y shows as 90
		// about z on the map.
		Near(new Vector3(0.19f, 0, -10), map.GetChild(0).localPosition);
		Near(new Vector3(0, 0.095f, -10), map.GetChild(1).localPosition);
		Assert.Equal(90, map.localRotation.eulerAngles.z, 3);
		Object.Destroy(near);
		Run(0.04f);
		// The destroyed robot's marker stays a child, moved to z 60.
		Near(new Vector3(0, 0, 60), map.GetChild(1).localPosition);
		for (int i = 0; i < 16; i++) Object.Instantiate(far.gameObject, new Vector3(i, 0, 1), Quaternion.identity);
		Host.Frame(0.02f);
		// The remaining robot plus 16 copies, all within radius 20, needs 17 markers.
		Assert.Equal(17, map.childCount);
	}

	[Fact]
	public void TheDoorOpensWhenThePlayerComesNear()
	{
		var door = Add<OpenDoor>("Door");
		door.doorRadius = 2;
		// -1 has every bit set, so every layer counts.
		door.collisionLayers = -1;
		door.gameObject.AddComponent<BoxCollider>();
		door.gameObject.AddComponent<Animation>();
		var player = Add<SphereCollider>("Player");
		player.tag = "Player";
		player.transform.position = new Vector3(-20, 0, 0);
		Run(0.1f);
		Assert.NotNull(door.GetComponent<BoxCollider>());
		// x 1 lies inside doorRadius 2, where x -20 did not.
		player.transform.position = new Vector3(1, 0, 0);
		Host.Frame(0.02f);
		Assert.Null(door.GetComponent<BoxCollider>());
		Assert.True(door.animation.IsPlaying("opendoor"));
	}

	[Fact]
	public void HitIndicatorsFadeAndRedEdgesPulseWhileLifeIsLow()
	{
		var player = Player();
		var info = player.GetComponent<ShotInfoOnScreen>();
		Host.Frame(0.02f);
		info.leftAttack = true;
		Host.Frame(0.02f);
		Assert.Equal((true, false), (info.left.gameObject.activeSelf, info.rigth.gameObject.activeSelf));
		// The left indicator shows at alpha 0.8 and is gone after 4.1 s, with GUI.color fully
		// clear.
		Assert.Equal(0.8f, info.left.color.a, 3);
		Run(4.1f);
		Assert.Equal((false, 0f), (info.left.gameObject.activeSelf, GUI.color.a));
		player.SendMessage("Hit", 75);
		Host.Frame(0.02f);
		// Hit 75 leaves life 25, low by the line of 30, so the edges turn half-transparent red,
		// dip to alpha 0.4 and come back near 0.5.
		Assert.Equal(new Color(1, 0, 0, 0.5f), GUI.color);
		Run(1f);
		Assert.Equal(0.4f, GUI.color.a, 2);
		Run(1.1f);
		Assert.InRange(GUI.color.a, 0.48f, 0.5f);
	}

	[Fact]
	public void HudPartsArePlacedByTheScreenAspect()
	{
		var parts = new Component[] { Add<CorrectArrowPos>("Arrow"), Add<CorrectMedPos>("Medicine"), Add<CorrectTimePos>("Time"), Add<FireButCorrectPos>("Fire") };
		Host.Frame(0.02f);
		Assert.Equal(new[] { new Vector3(-779, 360, 0), new Vector3(825, 190, 0), new Vector3(-607, 310, 0), new Vector3(255, 12, 0) },
			System.Array.ConvertAll(parts, p => p.transform.localPosition));
	}

	[Fact]
	public void TheShipRocksEachAxisWithinItsLimit()
	{
		var ship = Add<RotateFrigate>("Frigate");
		ship.transform.rotation = Quaternion.Euler(20, 0, 0);
		ship.xUp = 10;
		ship.granzeX = 5;
		float low = 20, high = 20;
		for (int i = 0; i < 300; i++) {
			Host.Frame(0.02f);
			low = System.Math.Min(low, ship.transform.eulerAngles.x);
			high = System.Math.Max(high, ship.transform.eulerAngles.x);
		}
		// From x 20 with granzeX 5, 300 frames of 0.02 s must reach both 15 and 25, within 0.3,
		// and go no further.
		Assert.InRange(low, 14.7f, 15.3f);
		Assert.InRange(high, 24.7f, 25.3f);
	}

	[Fact]
	public void TheLightTogglesEveryTimeSeconds()
	{
		var flicker = Add<WFX_LightFlicker>("Light");
		flicker.time = 0.25f;
		Host.Frame(0.0625f);
		Assert.False(flicker.light.enabled);
		// One 0.0625 s frame plus 0.1875 s brings the clock to exactly time, 0.25 s, and the light
		// is still off; only the next frame turns it on.
		Run(0.1875f, 0.0625f);
		Assert.False(flicker.light.enabled);
		Host.Frame(0.0625f);
		Assert.True(flicker.light.enabled);
	}

	[Fact]
	public void TheParticleMeshTurnsToFaceTheCamera()
	{
		var camera = Add<Camera>("Camera");
		camera.transform.rotation = Quaternion.Euler(0, 90, 0);
		var shared = new Mesh { vertices = new[] { new Vector3(1, 0, 0) } };
		var particles = Add<ParticleSystemRenderer>("Particles");
		particles.mesh = shared;
		particles.gameObject.AddComponent<WFX_ParticleMeshBillboard>();
		Host.Frame(0.02f);
		// Turning (1, 0, 0) by the camera's 90 degrees about y gives (0, 0, -1), while the shared
		// mesh keeps (1, 0, 0), so the renderer's mesh changes without touching the one it was
		// given.
		Near(new Vector3(0, 0, -1), particles.mesh.vertices[0]);
		Near(new Vector3(1, 0, 0), shared.vertices[0]);
	}
}
