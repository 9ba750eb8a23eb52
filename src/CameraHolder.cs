using UnityEngine;

/// <summary>
/// Sits on the object that holds the main camera. StartAnimation plays a short roll of this
/// object's local rotation, out and back, that ends by itself at the rotation it started from.
/// ZoomTo places the camera through its containers and the field of view, which this never
/// touches.
/// </summary>
public class CameraHolder : MonoBehaviour {
	public float AnimationTime = 1.0f;
	/// <summary>
	/// Largest roll, in degrees, reached halfway through the animation.
	/// </summary>
	public float RollAngle = 10.0f;
	
	private Quaternion restRotation;
	private float startTime;
	private bool isAnimating = false;
	
	void Start () {
		restRotation = transform.localRotation;
	}
	
	/// <summary>
	/// Only "StartPlayer" is asked for, at the start of each player's turn; every player gets the
	/// same roll, so the name and the player id pick nothing.
	/// </summary>
	public void StartAnimation(string name, int playerId) {
		startTime = Time.time;
		isAnimating = true;
	}
	
	void Update () {
		if (isAnimating) {
			float t = (Time.time - startTime) / AnimationTime;
			if (t >= 1.0f) {
				isAnimating = false;
				transform.localRotation = restRotation;
			} else {
				// Half a sine wave: 0 at the start, RollAngle halfway, 0 at the end.
				transform.localRotation = restRotation * Quaternion.AngleAxis(RollAngle * Mathf.Sin(t * 180.0f * Mathf.Deg2Rad), Vector3.forward);
			}
		}
	}
}
