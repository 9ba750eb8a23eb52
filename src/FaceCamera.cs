using UnityEngine;

/// <summary>
/// Keeps a sector tile turned toward the main camera. SectorGui starts it when the tile reaches
/// the Out view and stops it before animating the tile's rotation itself.
/// </summary>
public class FaceCamera : MonoBehaviour {
	private bool isFacing = false;
	
	public void StartFacing() {
		isFacing = true;
	}
	
	public void StopFacing() {
		isFacing = false;
	}
	
	void Update () {
		// The camera's own up keeps the tile upright on screen whichever way the menu camera is
		// rolled.
		if (isFacing) {
			transform.LookAt(Camera.main.transform.position, Camera.main.transform.up);
		}
	}
}
