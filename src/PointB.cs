using UnityEngine;

/// <summary>
/// The checkpoint "B" of an A-to-B level: the player coming near wins the round on the timer.
/// </summary>
public class PointB : MonoBehaviour {
	
	private bool reached;
	private RaycastHit[] sphereHit;
	public LayerMask collisionLayers;
	public float pointRadius;
	public GameObject timer;
	
	void Update () {
		if (!reached) {
			Vector3 dir = new Vector3(1, 1, 1);
			sphereHit = Physics.SphereCastAll(transform.position, pointRadius, dir, 10, collisionLayers);
			
			for (int i = 0; i < sphereHit.Length; i++) {
				if (sphereHit[i].collider.tag == "Player")
				{
					timer.SendMessage ("Won");
					reached = true;
					break;
				}
			}
		}
	}
}
