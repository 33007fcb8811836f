/*
 * Opens a door once when the player comes close, sweeping a sphere each frame until then.
 */
using UnityEngine;

public class OpenDoor : MonoBehaviour {
	
	private bool doorClose;
	private RaycastHit[] sphereHit;
	public LayerMask collisionLayers;
	public float doorRadius;
	
	void Start () {
		doorClose = true;
	}
	
	void Update () {
		if (doorClose) {
			Vector3 dir = new Vector3(1, 1, 1);
			sphereHit = Physics.SphereCastAll(transform.position, doorRadius, dir, 10, collisionLayers);
			
			for (int i = 0; i < sphereHit.Length; i++) {
				// Any hit tagged Player removes the BoxCollider, plays opendoor and clears
				// doorClose, which ends the sweeps.
				if (sphereHit[i].collider.tag == "Player")
				{
					Destroy (GetComponent<BoxCollider>());
					animation.CrossFade("opendoor");
					doorClose = false;
				}
			}
		}
	}
}
