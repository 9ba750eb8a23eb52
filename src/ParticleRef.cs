using UnityEngine;

public class ParticleRef : MonoBehaviour
{
	/// <summary>
	/// Mesh object set in the inspector for other scripts to read.
	/// </summary>
	public GameObject ParticleMesh;
	// Use this for initialization
	void Start ()
	{
	}
}
