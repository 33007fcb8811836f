/*
 * Draws a radar. Each physics step turns the Map by the player's yaw, finds objects on
 * collisionLayers with a sphere cast around the player, and places one marker per object relative
 * to the player. Markers are created as needed and reused, and unused ones are moved out of view.
 */
using UnityEngine;

public class Rodar : MonoBehaviour {
	
 	public GameObject[] pointsOnRadar;
 	public GameObject PointOnRadarPrefub;
	public RaycastHit[] sphereHit;
  	public LayerMask collisionLayers;
  
	public GameObject Map;
	
	int length;
	
	public float rodarRadius;
  	// Use this for initialization
	void Start () {
		// Room for 15 markers, grown when more are found. length counts how many have been created
		// so far.
		pointsOnRadar = new GameObject[15];
	}
	
	void FixedUpdate() {
		Map.transform.localRotation = Quaternion.Euler(0, 0, transform.rotation.eulerAngles.y);
		 Vector3 vect = new Vector3(1, 1, 1);
    	sphereHit = Physics.SphereCastAll(transform.position,rodarRadius,vect,10,collisionLayers);
    	float xPlayer = transform.position.x;
    	float zPlayer = transform.position.z;
    	// length counts the markers created so far. This branch updates the existing markers,
    	// grows the array if needed and creates markers for the extra hits.
    	if (length <= sphereHit.Length) {
			for (int i = 0; i < length; i++ ) {
		 		float xPoint= sphereHit[i].transform.position.x - xPlayer;
        		float zPoint = sphereHit[i].transform.position.z - zPlayer;
        		// Offsets are scaled so that rodarRadius maps to 0.38 map units: with radius 20,
        		// an object 10 units east sits at x 0.19. World z becomes the marker's local y.
        		xPoint = xPoint * 0.38f / rodarRadius; 
        		zPoint = zPoint * 0.38f / rodarRadius;
        		pointsOnRadar[i].transform.localPosition = new Vector3(xPoint, zPoint, -10);
			}
			if (sphereHit.Length > pointsOnRadar.Length) {
				System.Array.Resize (ref pointsOnRadar, sphereHit.Length);
			}
			for (int i = length; i < sphereHit.Length; i++) {
				pointsOnRadar[i] = Instantiate (PointOnRadarPrefub, transform.position, Quaternion.identity) as GameObject;
				pointsOnRadar[i].transform.parent = Map.transform;
				float xPoint= sphereHit[i].transform.position.x - transform.position.x;
        		float zPoint = sphereHit[i].transform.position.z - transform.position.z;
        		xPoint = xPoint * 0.38f / rodarRadius; 
        		zPoint = zPoint * 0.38f / rodarRadius;
        		pointsOnRadar[i].transform.localPosition = new Vector3(xPoint, zPoint, -10);
        		length++;
			}
		}
		else {
			for (int i = 0; i < sphereHit.Length; i++ ) {
		 		float xPoint= sphereHit[i].transform.position.x - xPlayer;
        		float zPoint = sphereHit[i].transform.position.z - zPlayer;
        		xPoint = xPoint * 0.38f / rodarRadius; 
        		zPoint = zPoint * 0.38f / rodarRadius;
        		pointsOnRadar[i].transform.localPosition = new Vector3(xPoint, zPoint, -10);
			}
			for (int i = sphereHit.Length; i < length; i++) {
				// Markers beyond the current hit count are parked at local z 60 rather than
				// destroyed.
				pointsOnRadar[i].transform.localPosition = new Vector3(0, 0, 60);
			}
		}
	}
}
