using UnityEngine;

/// <summary>
/// Drives an on-map arrow that points along the path from this object towards the scene object "B",
/// using AIPath for path requests.
/// </summary>
[RequireComponent (typeof(Seeker))]
public class LevelFromAtoB : AIPath {
	 
	float beginTime;
	
	public GameObject endOfPathEffect;
	Vector3 previousDir;

	public float sleepVelocity = 0.4f;

	public GameObject pointPrefub;

	// Navigation Arrow begins turning into point. From a target
	
	public GameObject Map;
	private GameObject point; 
	//-----------------------------End of Naviation Arrow---------------

	public void Start () {
		// "B" must exist in the scene, else the null result throws here.
		target = GameObject.Find("B").transform;
		point = Instantiate(pointPrefub, transform.position, Quaternion.identity) as GameObject;
		// The arrow is parented to Map so the local position set in Update is relative to the map.
		point.transform.parent = Map.transform;
		Debug.Log(point.transform.position.ToString ()); 
		base.Start();
	}
	
	/** Called when the end of path has been reached.
	 * An effect (#endOfPathEffect) is spawned when this function is called
	 * \see OnTargetReached */
	public override void OnTargetReached () {
		if (endOfPathEffect != null && Vector3.Distance ( tr.position, lastTarget) > 1) {
			GameObject.Instantiate (endOfPathEffect, tr.position, tr.rotation);
			lastTarget = tr.position;
		}
	}

	public override Vector3 GetFeetPosition () {
		return tr.position;
	}

	protected Vector3 lastTarget;


	protected void Update () {
		
		int s;
		
		// Aims at the fourth path point when there are at least four, else the first, so the arrow
		// looks a few corners ahead.
		if (path != null && path.vectorPath.Count >=4)
			s = 3;
		else s = 0;
		if (path != null && path.vectorPath.Count != 0) {
			Vector2 dir;
			dir = new Vector2 (path.vectorPath[s].x - transform.position.x, path.vectorPath[s].z - transform.position.z);
			
			dir = dir.normalized;
			// Scales the unit direction to length 0.38, e.g. (1,0) becomes (0.38,0); z = -10 keeps
			// the arrow in front of the map.
			dir.x = dir.x * 0.38f;dir.y = dir.y * 0.38f;
			point.transform.localPosition =  new Vector3(dir.x, dir.y, -10);
		}
		
	}

}
