using UnityEngine;

public class RandomTumble : MonoBehaviour
{
	public float speed = 1.0f;
	public Vector3 axis1 = Vector3.up;
	public float speed2 = 1.0f;
	public Vector3 axis2 = Vector3.forward;
	public float speed3 = 1.0f;
	public Vector3 axis3 = Vector3.left;

	// Use this for initialization
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Only axis1 and speed are used; the other two axes and speeds have no effect here.
		transform.Rotate(axis1, Time.deltaTime * speed);
	}
}
