/*
 * Spins an object around an axis while its scale grows evenly from zero in proportion to time
 * since Start.
 */
using UnityEngine;

public class SpinAndShrink : MonoBehaviour {
	
	public float duration = 50.0f;                                
	public float size = 5.0f;
	public float speed = 1.0f;
	public Vector3 axis = Vector3.up;
	float startTime;
	
	// Use this for initialization
	void Start () {
		startTime = Time.time; 
	}
	
	// Update is called once per frame
	void Update () {
		
		transform.Rotate(axis * Time.deltaTime * speed);

		// With the defaults, after 25 s each axis is 25 / 50 × 5 = 2.5. The factor is not clamped,
		// so the scale keeps growing past duration.
		transform.localScale = new Vector3 ( (Time.time - startTime)/duration * size,
											(Time.time - startTime)/duration * size ,
											(Time.time - startTime)/duration * size );

	}
}
