/*
 * Drives a robot's movement and animation on top of the AIPath path follower. While the robot
 * lives, Update walks it along the path, unless it is in its one-time hit reaction or
 * MyRobotAttakedPlayer reports shooting; while shooting it turns to face the player instead. The
 * footstep sounds and the Shot, Emotion and Speed animator values follow that state. Once
 * RobotLive reports death, it switches to the dead pose and shrinks the controller.
 */
using Pathfinding;
using UnityEngine;

[RequireComponent(typeof(Seeker))]
public class MyRobotControlSkript : AIPath {
	private bool isStepPlay;
	private float prevStepTime;
	public AudioClip step;
	
	public bool patrol;
	
	public Animator anim;
	public float SearchDistance;
	
	
	bool emotionHappened;
	bool emotionDo;
	float beginTime;
	
	RaycastHit hit;
	Collider hitCollider;
	
	public int AttackDistance;
	public bool shotDo;
	float shotBeginTime;
	public float animationSpeed;
	public float sleepVelocity = 0.4F;

	public GameObject endOfPathEffect;

  	private Vector3 previousDir;
	public RobotLive robotLive;
	public MyRobotAttakedPlayer myRobotAttakedPlayer;

	protected Vector3 lastTarget;
  	
    public void Start () {
		target = GameObject.Find("Player").transform;
		anim = GetComponent<Animator>();
		anim.speed = animationSpeed;
		anim.SetBool("Dead", false);
		
		emotionHappened = false;
		emotionDo = false;
        base.Start();

		
    }

    /** Called when the end of path has been reached.
	 * An effect (#endOfPathEffect) is spawned when this function is called
	 */
    public override void OnTargetReached () {
      
		// The effect spawns only when the robot is more than one unit from where the last one
		// spawned, so repeated arrivals at one spot spawn it once.
		if (endOfPathEffect != null && Vector3.Distance(tr.position, lastTarget) > 1) {
			GameObject.Instantiate(endOfPathEffect, tr.position, tr.rotation);
			lastTarget = tr.position;
		}
	}

	public override Vector3 GetFeetPosition () {
		return tr.position;
	}

    /**
     * Handle animation and other stuff (not movement nor pathfinding related stuff)
     */
     protected void Update () {
		if (robotLive.isLive()) {
			if (myRobotAttakedPlayer.shotDo) {
				anim.SetBool ("Shot", true);
				// Animation speed scales inversely with fireRate: fireRate 0.3 gives 1.0 and 0.6
				// gives 0.5.
				anim.speed = 0.3f / myRobotAttakedPlayer.fireRate;
			}
			else {
				anim.SetBool("Shot", false);
				anim.speed = animationSpeed;
			}
			
			// The reaction fires once, only when the hit count is exactly 1, and blocks movement
			// for 0.9 s.
			if (!emotionHappened && robotLive.hit == 1) {
				emotionHappened = true;
				emotionDo = true;
				anim.SetBool("Emotion", true);
				beginTime = Time.time;
			}
			
			
 
			
			Vector3 a;
			if (canMove && !emotionDo && !myRobotAttakedPlayer.shotDo) {
				Vector3 dir = CalculateVelocity(GetFeetPosition());

				//Rotate towards targetDirection
				if (targetDirection != Vector3.zero) {
					RotateTowards(targetDirection);
				}

				// Speeds at or below sleepVelocity count as standing still.
				if (dir.sqrMagnitude > sleepVelocity*sleepVelocity) {
					//If the velocity is large enough, move
				} else {
					//Otherwise, just stand still
					dir = Vector3.zero;
				}

				if (controller != null) {
					controller.SimpleMove(dir);
				} else {
					Debug.LogWarning("No NavmeshController or CharacterController attached to GameObject");
				}
				a = controller.velocity;
				float magnitude = a.sqrMagnitude;
				if (magnitude>0) {
					if (isStepPlay) {
						// Steps repeat every 5 / squared speed seconds, so speed 2 gives 5/4 =
						// 1.25 s. The first step after standing plays at once.
						if (Time.time - prevStepTime > 5/magnitude) {
							prevStepTime = Time.time;
							audio.PlayOneShot(step, GameData.SharedGameData.Sound);
						}
					} else {
						isStepPlay = true;
						prevStepTime = Time.time;
						audio.PlayOneShot(step, GameData.SharedGameData.Sound);
					}
				}
				else {
					isStepPlay = false;
				}
			}
			else {
				
				if (emotionDo && (Time.time - beginTime > 0.9)) {
					emotionDo = false;
					anim.SetBool("Emotion", false);
				}
				a = Vector3.zero;
				if (myRobotAttakedPlayer.shotDo) {
					controller.gameObject.transform.LookAt(target.position);
				}
			}
			
		
			// The animator gets a third of the controller's speed, which is zero when not walking;
			// patrol robots skip this.
			if ( !patrol ) {
				float speed = a.magnitude;
				anim.SetFloat("Speed", speed/3);
			}
		}
		else {
			
			if (!anim.GetBool("Dead")) {
				// The 10 degree tilt is applied only before Dead is first set, and the yaw is
				// kept.
				transform.rotation = Quaternion.Euler(10, transform.rotation.eulerAngles.y, transform.rotation.eulerAngles.z);
			}
			controller.height = 0.1f;
			controller.radius = 0.1f;
			anim.speed = 0.8f;
			anim.SetFloat("Speed", 0);
			anim.SetBool("Dead", true);
			
			StopAllCoroutines();
		}
    }

}
