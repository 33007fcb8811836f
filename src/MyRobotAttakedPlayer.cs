/*
 * Lets a robot fire at the player. Each physics step casts a ray toward the player from two units
 * above the robot. A clear hit starts a burst that calls Shoot until line of sight is lost or
 * either side dies. Damage goes out as a "Hit" message to the struck collider, and the side of the
 * attack is written into the player's ShotInfoOnScreen flags. MyRobotControlSkript reads shotDo to
 * play the shooting animation and to stop walking.
 */
using UnityEngine;

public class MyRobotAttakedPlayer : MonoBehaviour {
	public AudioClip shootSound;	
	public GameObject target;
	public int AttackDistance;
	public int WeaponPower;
	
	public GameObject Hit;
	private float nextFireTime;
	public float fireRate;
	Vector3 origin;
	RaycastHit hit;
	public int collyer;
	public ShotInfoOnScreen shotInfoOnScreen;
	public bool shotDo;
	public float shotBeginTime;
	Collider hitCollider;
	private MyRobotControlSkript myRobotControl;
	public RobotLive robotLive;
	MSPFps mspFps;
	
	
	// Use this for initialization
	void Start () {
		GameObject gameData = GameObject.Find("Gamedata");
		if (gameData != null) {
			WeaponPower = gameData.GetComponent<GameData>().RobotAttackPower;
			Debug.Log("WeaponPower!!!!!! = "+WeaponPower);
		}
		nextFireTime = Time.time;
		shotDo = false;
		target = GameObject.Find("Player");
		shotInfoOnScreen = target.GetComponent<ShotInfoOnScreen>();
		myRobotControl = GetComponent<MyRobotControlSkript>();
		mspFps = target.GetComponent<MSPFps>();
	}
	
	void FixedUpdate () {
		if (myRobotControl.canSearch) {
			origin = new Vector3(transform.position.x, transform.position.y + 2, transform.position.z);
        	Vector3 dir = target.transform.position - origin;
            Ray ray = new Ray(origin, dir);
      	  	// The ray sees only the layers in the collyer mask and stops at AttackDistance. On a
      	  	// miss hit.collider is null, so the checks below treat it as no line of sight.
      	  	Physics.Raycast(ray, out hit,AttackDistance, collyer);
        		hitCollider = hit.collider;			
			if ( (shotDo == false) && (robotLive.isLive())&& hitCollider && hitCollider.gameObject == target && mspFps.isLive()) {
				shotBeginTime = Time.time;
				shotDo = true;
				Debug.Log("Shotdo!");
			}
			else {
				if ( (shotDo == true) ) {
					// Shots wait 0.075 s after the burst begins. After that Shoot is tried every
					// step, and its own fireRate check decides when a shot lands.
					if ( Time.time - shotBeginTime > 0.075f ) {
						Shoot(dir);
					}
				}
				if ( (shotDo == true )) {
					// Shooting ends only after 0.15 s have passed and either the ray no longer
					// reaches the player, the robot is dead or the player is.
					if ( Time.time - shotBeginTime > 0.15f ) {
						if ( !hitCollider || hitCollider.gameObject != target || !robotLive.isLive() || !mspFps.isLive()) {
							shotDo = false;
						}
					}
				}
			}
		}
	}

	void Shoot (Vector3 dir) {
		// nextFireTime is reset each time this check passes, hit or not, so shots are at least
		// fireRate seconds apart.
		if (Time.time > nextFireTime + fireRate) {
			if (hitCollider) {
        			if (hitCollider.gameObject.name == "Player") {
						Debug.Log("Shot");
        				dir = dir.normalized;
         				Vector3 pos = new Vector3(dir.x, 0, dir.z);
        				Vector3 shotPos = new Vector3(transform.position.x, transform.position.y + 1, transform.position.z) + pos * 2;
					
						GameObject newHit;
					
						newHit = Instantiate(Hit, shotPos, Quaternion.identity) as GameObject;
						newHit.transform.rotation = Quaternion.Euler(0, transform.rotation.eulerAngles.y + 180, 0);

        					hitCollider.SendMessage("Hit", WeaponPower, SendMessageOptions.DontRequireReceiver);
							audio.PlayOneShot(shootSound, GameData.SharedGameData.Sound);

					
						
			float angle1 = transform.rotation.eulerAngles.y; 
			float angle2 = target.transform.rotation.eulerAngles.y;
			angle1 += 180; 
			if (angle1 > 360) { angle1 -= 360; }
			// The robot's yaw is turned by 180, and the player's yaw is subtracted, wrapping into
			// 0–360. 225–315 means left, 45–135 right and 135–225 back. For example, both facing
			// yaw 90 gives 270 − 90 = 180, a back attack. Exactly 135 or 225 sets two flags.
			float angle = angle1 - angle2; 
			if (angle < 0) { angle+=360; }
			if (angle <= 270 && angle >= 225 || angle <= 315 && angle >= 270) {
				Debug.Log("left");
				shotInfoOnScreen.leftAttack = true;
			}
			if (angle <= 135 && angle >= 90 || angle <= 90 && angle >= 45) {
				Debug.Log("rigth");
				shotInfoOnScreen.rigthAttack = true;
			}
			if (angle <= 180 && angle >= 135 || angle <= 225 && angle >= 180) {
					Debug.Log("back");
					shotInfoOnScreen.backAttack = true;
			}
						
					}
			}
			 nextFireTime = Time.time;
      	}
   }
}
