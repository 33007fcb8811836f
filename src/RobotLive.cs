/*
 * Tracks a robot's damage and plays out its death. Hit adds weapon power to a counter, and the
 * robot counts as alive until that counter exceeds maxhit. After death, FixedUpdate reports one
 * kill to the player's MSPFps. It then runs a timed chain of effects and sounds before destroying
 * the robot.
 */
using UnityEngine;

public class RobotLive : MonoBehaviour {
	public int hit;
	public int maxhit = 5;
	float deadTime;
	public GameObject ExpPrefub;
	public GameObject ElectricPrefub;
	
	public Material[] material;
	public bool big;

	GameObject target;
	GameObject prefub;
	bool Exp;
	bool Electric;
	bool send;
	
	public AudioClip DeadSound;
	public AudioClip[] failSound;
	int f;
	public bool fail;
	
	MyRobotHeadShoot myRobotHeadShoot;
	
	
	// Use this for initialization
	void Start () {
		
		f = Random.Range(0, 3);
		GameObject gameData = GameObject.Find("Gamedata");
		if (gameData != null) {
			maxhit = gameData.GetComponent<GameData>().RobotHP;
			Debug.Log("MAXHIT!!!!!! = "+maxhit);
		}
		
		// Integer Random.Range excludes its maximum, so i is 0–5: big robots use materials 0–5 and
		// others 7–12. Likewise, f above picks one of three fail sounds.
		int i = Random.Range(0,6);
		Material newMat;
		if (big)
		{
			newMat = material[i];
		}
		else
		{
			newMat = material[i + 7];
		}
		GetComponentInChildren<SkinnedMeshRenderer>().renderer.sharedMaterial = newMat;
		 
		 
		hit = 0;
		deadTime = -1;
		target = GameObject.Find("Player");
		 send = false;
		 myRobotHeadShoot =  GetComponentInChildren<MyRobotHeadShoot>();
	}
	
	void FixedUpdate () {
    	if (!isLive() && send == false) {
			target.GetComponent<MSPFps>().countKilledRobot++;
			send = true;
		}
		// A deadTime of -1 means the death is not yet timed. The first dead step records it, and
		// the timed effects start on later steps.
		if (!isLive() && deadTime == -1) {
			deadTime = Time.time;
		}	
		else {
      		if (isLive() == false) {
				// Counting from death: at 0.5 s come sparks and a fail sound; at 3.5 s an
				// explosion replaces the sparks and the mesh is hidden; at 5 s the object is
				// destroyed.
				if (Time.time - deadTime > 5) {
					Destroy (gameObject);
				}
				if (Exp == false && Time.time - deadTime > 3.5) {
					Destroy(prefub);
					Vector3 pos = new Vector3(transform.position.x - 0.5f*transform.forward.x, transform.position.y + 1.3f, transform.position.z - 0.5f*transform.forward.z);
					
					prefub = Instantiate(ExpPrefub, pos, transform.rotation) as GameObject;
					GetComponentInChildren<SkinnedMeshRenderer>().enabled = false;
					Debug.Log("soun");
					audio.PlayOneShot(DeadSound, GameData.SharedGameData.Sound);
					Exp = true;
				}
				
				if (Electric == false && Time.time - deadTime > 0.5) {
					Vector3 pos = new Vector3(transform.position.x - 1.5f*transform.forward.x, transform.position.y + 1f, transform.position.z - 1.5f*transform.forward.z);
					prefub = Instantiate(ElectricPrefub, pos, transform.rotation) as GameObject;
					Electric = true;
				}
				
				if (fail == false && Time.time - deadTime > 0.5) {
					fail = true;
					audio.PlayOneShot(failSound[f], GameData.SharedGameData.Sound);
				}
		  	}
      	}
   }
  
 	public void Hit(int PowerofWeapon) {
    	hit += PowerofWeapon;
		Debug.Log("Robot och");
   }
  
   public bool isLive() {
    	// With maxhit 5 the robot lives at 5 damage and dies at 6.
    	if (hit > maxhit)	
			return false;
		else
    		return true;
    }
}
