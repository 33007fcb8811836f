/*
 * Handles a hit on the robot's head. The first Hit spawns a head-shot effect, re-enables the
 * robot's control and life scripts and adds 1000 damage. Update removes the effect three seconds
 * later.
 */
using UnityEngine;

public class MyRobotHeadShoot : MonoBehaviour {

	public GameObject HeadShootPrefub;
	public bool HeadShot;
	public RobotLive robotLive;
	public MyRobotControlSkript myRobotCntrl;
	float headShotTime;
	GameObject newHS;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (HeadShot) {
			if (Time.time - headShotTime > 3.0f) {
				Destroy(newHS);
			}
		}
	}
	
	public void Hit(int PowerofWeapon) {
		// Later hits are ignored once HeadShot is set.
		if (!HeadShot) {
			Vector3 pos = new Vector3(transform.position.x, transform.position.y + 1, transform.position.z);
			newHS = Instantiate(HeadShootPrefub, pos, Quaternion.identity) as GameObject;
			newHS.transform.rotation = Quaternion.Euler(0, transform.rotation.eulerAngles.y + 180, 0);
			Debug.Log("Robot och head shot");
			HeadShot = true;
			headShotTime = Time.time;
			myRobotCntrl.enabled = true;
			robotLive.enabled = true;
			robotLive.Hit(1000);
		}
	}
}
