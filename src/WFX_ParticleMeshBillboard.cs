/*
 * Keeps the particle mesh turned toward whichever camera is about to render it, by rewriting its
 * vertices from a stored copy.
 */
using UnityEngine;
[RequireComponent (typeof (ParticleSystemRenderer))]
//Makes particle mesh face the camera.
public class WFX_ParticleMeshBillboard : MonoBehaviour {

    private Mesh mesh;
    private Vector3[] vertices;
    private Vector3[] rvertices;
    
	void Awake () {
        // Cloning the mesh keeps the vertex edits off the shared asset.
        mesh = (Mesh)Instantiate(GetComponent<ParticleSystemRenderer>().mesh);
		GetComponent<ParticleSystemRenderer>().mesh = mesh;
        vertices = new Vector3[mesh.vertices.Length];
        for (int i = 0; i < vertices.Length; i++)
        {
            vertices[i] = mesh.vertices[i];
        }
        rvertices=new Vector3[vertices.Length];
	}
	void OnWillRenderObject () {
        if (mesh == null || Camera.current == null) return;
        Quaternion q = Quaternion.LookRotation(Camera.current.transform.forward, Camera.current.transform.up);
        Quaternion iq = Quaternion.Inverse(transform.rotation);
        for (int i = 0; i < rvertices.Length; i++)
        {
            rvertices[i] = q * vertices[i];
            // Rotating by the camera's orientation and then by the inverse of the object's
            // rotation cancels the object's transform, so the rendered mesh lines up with the
            // camera.
            rvertices[i] = iq * rvertices[i];
        }
        mesh.vertices = rvertices;
	}
}
