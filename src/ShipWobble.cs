using UnityEngine;

/// <summary>
/// Idle wobble of a ship model: a small turn back and forth about axis. Ship switches it off on
/// the ships of a game.
/// </summary>
public class ShipWobble : MonoBehaviour
{
	/// <summary>
	/// Degrees either side of the resting pose.
	/// </summary>
	public float angle = 5.0f;
	/// <summary>
	/// Radians of the swing per second; 1 gives one wobble in about 6.3 seconds.
	/// </summary>
	public float speed = 1.0f;
	public Vector3 axis = Vector3.up;

	private float lastAngle = 0.0f;

	// Update is called once per frame
	void Update ()
	{
		// Turns by the change of the swing since last frame, so other rotations of the model are
		// kept and the wobble never drifts.
		float newAngle = angle * Mathf.Sin(Time.time * speed);
		transform.Rotate(axis, newAngle - lastAngle);
		lastAngle = newAngle;
	}
}
