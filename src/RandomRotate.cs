/*
 * Spins an object at a random speed, optionally around a random axis, or instead gives it one
 * random orientation and leaves it still.
 */
using UnityEngine;

public class RandomRotate : MonoBehaviour {

	private float speed = 1.0f;
	public float minSpeed;
	public float maxSpeed = 1.0f;
	public Vector3 axis = Vector3.up;
	public bool randomAngle;
	public bool rotateOnce;
	public bool randomCluster = true;
	public int clusterSample = 20;
	// Use this for initialization
	void Start () {
		// The float overload can return either end of the range, so the speed lies within minSpeed
		// to maxSpeed inclusive.
		speed = Random.Range(minSpeed, maxSpeed);

		if (randomAngle)
		{
			if (randomCluster)
			{
				Vector3 bestAxis = Random.onUnitSphere;
				float bestDot = -1.0f;

				// Keeps the sample closest in direction to the configured axis, so the random axis
				// clusters around it. With clusterSample 20 there are 19 rolls, and the first
				// almost always replaces the initial guess.
				for (int i = 1; i < clusterSample; i++)
				{
					Vector3 roll = Random.onUnitSphere;
					if (Vector3.Dot(roll, axis) > bestDot)
					{
						bestAxis = roll;
						bestDot = Vector3.Dot(roll, axis);
					}
				}

				axis = bestAxis;
			}
			else
			{
				axis = Random.onUnitSphere;
			}
		}

		if (rotateOnce)
		{
			transform.rotation = Random.rotation;
		}
	}
	
	// Update is called once per frame
	void Update () {
		if (!rotateOnce)
		{
			transform.Rotate(axis * Time.deltaTime * speed);
		}
	}
}
