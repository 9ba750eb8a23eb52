using UnityEngine;

public class DebugMenu : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
		
	}
	
	// Update is called once per frame
	void Update () {
	
		
		// The 1.0f forces float division; for example, 1920×1080 gives 1.777778.
		GetComponent<TextMesh>().text="F"+Camera.mainCamera.fieldOfView.ToString()+"|"+Camera.mainCamera.aspect.ToString()+"|"+(Screen.width/(1.0f*Screen.height)).ToString();
	}
}
