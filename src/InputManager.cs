/*
 * Turns pinch, mouse wheel and plus/minus key input into zoom amounts each frame and passes them
 * to registered listeners. On the first frame without zoom input it sends one ZoomEnded notice.
 */
using UnityEngine;
using System.Collections.Generic;


public class InputManager : MonoBehaviour {

	private float wheelZoom = 0;
	private bool IsZooming = false;
	public enum InputType{Zoom, ZoomEnded, Pan, AltPan, Back,PrimaryCLick};

	private float touchZoomFactor = 1;
	private float mouseWheelZoomFactor = 1;
	private float keyZoomFactor = 1f;
	
	private List<IInputListener> ZoomListeners = new List<IInputListener>();

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		wheelZoom = Input.GetAxis("Mouse ScrollWheel") * mouseWheelZoomFactor;
		// Only one source counts per frame, in this order: two moving touches, the wheel, the plus
		// key, the minus key.
		if (Input.touchCount == 2 && Input.GetTouch( 0).phase == TouchPhase.Moved && Input.GetTouch( 1).phase == TouchPhase.Moved) { 
			Vector2 curDelta = Input.GetTouch( 0).position - Input.GetTouch( 1).position;
			// The previous finger separation is rebuilt by undoing each touch's deltaPosition:
			// fingers 100 px apart now and 80 px before give a diff of 20.
			Vector2 prevDelta = Input.GetTouch (0).position -Input.GetTouch (0).deltaPosition- (Input.GetTouch (1).position-Input.GetTouch (1).deltaPosition);
			float diff = curDelta.magnitude - prevDelta.magnitude;
			NotifyZoom(diff*touchZoomFactor);
		} else if (wheelZoom != 0) {
			NotifyZoom(wheelZoom);
		} else if (Input.GetKey(KeyCode.Plus)){
			// Key zoom is scaled by frame time, so holding a key adds keyZoomFactor per second;
			// plus gives a negative amount.
			NotifyZoom ( -keyZoomFactor*Time.deltaTime);
		} else if (Input.GetKey(KeyCode.Minus)){
			NotifyZoom ( keyZoomFactor*Time.deltaTime);
		} else if (IsZooming){
			NotifyZoomEnd();
		}
	}

	private void NotifyZoom(float amount){
		IsZooming = true;
		foreach(IInputListener listener in ZoomListeners){
			listener.InputOccured(InputType.Zoom, amount);
		}
	}
	
	private void NotifyZoomEnd(){
		IsZooming = false;
		foreach(IInputListener listener in ZoomListeners){
			listener.InputOccured(InputType.ZoomEnded, 0f);
		}
	}
	
	public void ListenToZoom(IInputListener listener){
		ZoomListeners.Add (listener);
	}

	public void UnListenToZoom(IInputListener listenerToLose){
		//temp collection so we don't iterate over collection we're removing from
		List<IInputListener> objectsToRemove = new List<IInputListener> ();
		foreach(IInputListener listener in ZoomListeners){
			// Matching is by listener id, so every entry sharing that id is removed.
			if (listener.GetListenerId () == listenerToLose.GetListenerId ()){
				objectsToRemove.Add(listener);
			}
		}
		foreach(IInputListener temp in objectsToRemove){
			ZoomListeners.Remove (temp);
		}
		
	}
}
