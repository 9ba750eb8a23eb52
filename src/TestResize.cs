using UnityEngine;

public class TestResize: MonoBehaviour
{

	
	// Use this for initialization
	void Start() {
	
	}
	
	// Update is called once per frame
	void Update() {
		// Forces unit scale every frame, overriding scaling set on this object.
		transform.localScale = new Vector3(1, 1, 1);	
	}
}
