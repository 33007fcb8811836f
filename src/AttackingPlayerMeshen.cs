/*
 * Each frame casts a ray from two units above this enemy toward the object named Player. While the
 * player is within AttackDistance and this enemy still counts as alive, it calls Shoot. Shoot
 * allows one shot per half second, spawns the muzzle effect, sends Hit with WeaponPower to
 * whatever the ray struck and spawns a spark there.
 */
using UnityEngine;

public class AttackingPlayerMeshen: MonoBehaviour {
	
   	public LayerMask collisionLayers = -1;
    public GameObject target;
    public int AttackDistance;
    public int WeaponPower;
	public GameObject Sparkle;
	public GameObject Hit;
	
	
	float nextFireTime ;
    float fireRate  = 0.5f;
	
	Vector3 origin;
    RaycastHit hit;

    void Start () {
        // Looked up by name once, so Update assumes an object named Player exists.
        target = GameObject.Find("Player");
        nextFireTime = Time.time;
    }

	void Update () {
		origin = new Vector3 (this.transform.position.x, this.transform.position.y + 2, this.transform.position.z);
        Vector3 forward = target.transform.position - origin;
		Ray ray = new Ray (origin, forward);
        Physics.Raycast(ray, out hit, (AttackDistance), collisionLayers.value);

        if(forward.magnitude <= AttackDistance && meshenIsLife()){
            Shoot();
        }
	}

    void Shoot(){

        // nextFireTime holds the time of the last shot, so each shot, including the first after
        // Start, needs more than 0.5 s to pass.
        if (Time.time > nextFireTime + fireRate){
            Debug.Log("Shot");
            if (hit.collider)
            {
                Vector3 pos = new Vector3(transform.position.x, transform.position.y + 0.3f, transform.position.z);
                GameObject a = Instantiate(Hit, pos, Quaternion.identity) as GameObject;
                a.transform.rotation = Quaternion.Euler(0, transform.rotation.eulerAngles.y + 180, 0);
                hit.collider.SendMessage("Hit", WeaponPower, SendMessageOptions.DontRequireReceiver);
                Instantiate(Sparkle, hit.point, Quaternion.Euler(0, 250, 0));
            }
            nextFireTime = Time.time;
        }
    }
	
	bool meshenIsLife(){
		// Requires a TargetMSP component on this object.
		return this.GetComponent<TargetMSP>().hit<=5;
	}
}
