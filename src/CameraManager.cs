/*
 * Eases the camera's field of view to a requested value over 1.5 s. ChangeFieldOfView records the
 * start, the target and the start time; AnimateFov must then run each frame, either from Update
 * when ControlAnimationFromHere is set or from another component.
 */
using UnityEngine;

public class CameraManager : MonoBehaviour {

    public bool ControlAnimationFromHere = false;
    private float fovRelaxTime = 1.5f;
    private float fovAnimationStartTime;
    private bool isAnimatingFov = false;
    private float prevFov = 40f;
    private float currentFov = 40f;
    private float targetFov = 40f;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		if (ControlAnimationFromHere){
			AnimateFov();
		}
	}
	
	public void ChangeFieldOfView(float newFov){
		float aspect = (float)Screen.width/Screen.height;
		// The bonus is 12 at aspect 1.3 and 0 at the 1.8 cap; a 4:3 screen (about 1.33) gets about
		// 11.2.
		float fovBonus = 12 * (1 - ( Mathf.Min(aspect, 1.8f) - 1.3f) / 0.5f);
		isAnimatingFov = true;
		prevFov = currentFov;
		targetFov = newFov + fovBonus;
		fovAnimationStartTime = Time.time;
	}
	
	public void AnimateFov(){
		if (isAnimatingFov){
			var timeFactor = (Time.time-fovAnimationStartTime)/fovRelaxTime;
			if (timeFactor < 1){
				currentFov = Mathf.Lerp(prevFov, targetFov, timeFactor);
				camera.fieldOfView = currentFov;
			}else{
				currentFov = targetFov;
				camera.fieldOfView = targetFov;
				isAnimatingFov = false;
			}
		}
	}
}
