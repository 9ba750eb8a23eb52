using UnityEngine;

public class Advanced_BigCube : MonoBehaviour {

	private Vector3 startScale;
	
	// Use this for initialization
	void Start () 
	{
		startScale = transform.localScale;
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Growth in any combination of axes snaps back to the start scale. Shrinking is left
		// alone.
		if(transform.localScale.sqrMagnitude > startScale.sqrMagnitude)
			transform.localScale = startScale;
	}
}
