/*
 * Shrinks the object uniformly by a fixed share of its starting size each second while spinning it
 * about a random axis chosen at start, then destroys it.
 */
using UnityEngine;

public class Advanced_BackgroundCube : MonoBehaviour {

	public float DecaySpeed = 1f;
	public float RotationSpeed = 1f;
	
	private float startScale;
	private Vector3 axis;
	
	// Use this for initialization
	void Start () 
	{
		startScale = transform.localScale.x;
		axis = Quaternion.Euler(Random.Range(0,359),Random.Range(0,359),Random.Range(0,359)) * Vector3.forward;
	}
	
	// Update is called once per frame
	void Update () 
	{
		// With DecaySpeed 1 the cube disappears after about one second, whatever its starting
		// size.
		float newScale = transform.localScale.x - DecaySpeed * Time.deltaTime * startScale;
		if(newScale <= 0){
			Destroy(gameObject);
		}else{
		transform.localScale = Vector3.one * newScale;
		transform.Rotate(axis, RotationSpeed * 360f * Time.deltaTime);
		}
		
	}
}
