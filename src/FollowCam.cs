/*
 * Places the camera relative to a followed object, aims it at a view target, and blends to a new
 * view when a menu item asks. ChangeViewTo either applies a view at once or stores the new values
 * and starts a timed blend. During a blend, Update advances the hero's flight and the
 * field-of-view easing each frame and interpolates the look target and offsets. On arrival it
 * commits the new values and reports the location. MenuManagement approves each request and
 * receives the location and special events.
 */
using UnityEngine;

using System;


public class FollowCam : MonoBehaviour {
    public GameObject MenuManager;
    string currentLocationName; //just the name param, to pass to the menuManager when the chance is complete

    string targetLocationName;

    public GameObject ViewTargetObject;

    public GameObject NewViewTargetObject;

    public GameObject TargetObject;
    public GameObject TargetHeroObject;

    public float DistanceBack;
    float newDistanceBack;

    public float DirectionAngle;
    float newDirectionAngle;

    public Vector2 DisplaceVector = new Vector2(0,0);
    Vector2 newDisplaceVector = new Vector2(0, 0);

    public Vector3 LookUpVector;

    public float Zoom; //not used for this game, but for camera zooms    
    float newZoom;

    Vector3 tempDirection;

    bool isChangingView;
    Vector3 lookAtTarget;
    float timeFactor;
    float startTimeForViewChange;
    float changeTime = 0.000001f;

    int specialEvent;
    string specialEventName;
    string specialEventValue;

    bool doTheEventOnClick;

    /// <summary>
    /// When false, Update returns at once, freezing the camera, the view blend and the hero flight
    /// this class drives.
    /// </summary>
    bool isCameraActive = true;

	// Use this for initialization
	void Start () {
	}

    public void ChangeViewTo(GameObject theNewViewTargetObject, float theNewZoom, float theNewDistanceBack, Vector2 theNewDisplaceVector, float theNewDirectionAngle, float theChangeTime, string theNewTargetLocationName, GameObject targetLocation, string requestingClickObjectName, int theNewSpecialEvent, string specialEventDataName, string specialEventDataValue, bool DoEventOnClick){

        // A zero change time applies the view at once: the new values become current, timeFactor
        // goes back to 0, and the location and special event are reported right away, whatever
        // DoEventOnClick says.
        if (theChangeTime == 0)
        {
            if (MenuManager.GetComponent<MenuManagement>().CanIFlyTo(theNewTargetLocationName, requestingClickObjectName))
            {
                isChangingView = false;
                timeFactor = 0;

                ViewTargetObject = theNewViewTargetObject;
                Zoom = theNewZoom;
                DistanceBack = theNewDistanceBack;
                DisplaceVector = theNewDisplaceVector;
                DirectionAngle = theNewDirectionAngle;

                currentLocationName = theNewTargetLocationName;

                specialEvent = theNewSpecialEvent;
                specialEventName = specialEventDataName;
                specialEventValue = specialEventDataValue;

                doTheEventOnClick = DoEventOnClick;

                GetComponent<CameraManager>().ChangeFieldOfView(theNewZoom);
                MenuManager.GetComponent<MenuManagement>().SetMenuLocation(theNewTargetLocationName);
                MenuManager.GetComponent<MenuManagement>().SpecialEvent(specialEvent, specialEventName, specialEventValue);
            }
        }
        else
        {
            // Otherwise the new values are only staged. The event fires now if DoEventOnClick is
            // set, or on arrival in Update if not.
            if (MenuManager.GetComponent<MenuManagement>().CanIFlyTo(theNewTargetLocationName, requestingClickObjectName))
            {
                NewViewTargetObject = theNewViewTargetObject;
                GetComponent<CameraManager>().ChangeFieldOfView(theNewZoom);
                newZoom = theNewZoom;

                newDistanceBack = theNewDistanceBack;
                newDisplaceVector = theNewDisplaceVector;
                newDirectionAngle = theNewDirectionAngle;
                targetLocationName = theNewTargetLocationName;

                changeTime = theChangeTime;
                isChangingView = true;
                startTimeForViewChange = Time.time;

                specialEvent = theNewSpecialEvent;
                specialEventName = specialEventDataName;
                specialEventValue = specialEventDataValue;

                doTheEventOnClick = DoEventOnClick;

                if (doTheEventOnClick)
                {
                    MenuManager.GetComponent<MenuManagement>().SpecialEvent(specialEvent, specialEventName, specialEventValue);
                }
                // Marks the menu as in flight, so GetMenuLocation returns null until Update
                // reports arrival.
                MenuManager.GetComponent<MenuManagement>().SetInFlight(targetLocationName);
            }
        }
    }
    public void StopFollowing()
    {
        isCameraActive = false;
    }
    public void StartFollowing()
    {
        isCameraActive = true;
    }
    void Update()
    {
        if (!isCameraActive)
        {
            return;
        }
        lookAtTarget = ViewTargetObject.transform.position;
        if (isChangingView)
        {

            // The hero's flight advances only here, so it moves only while a timed view change
            // runs.
            TargetHeroObject.GetComponent<FlyForMenu>().UpdateFlight();

            // Elapsed time divided by changeTime, clamped to 0..1: with changeTime 2 and 0.5 s
            // elapsed, timeFactor is 0.25.
            timeFactor = Mathf.Clamp01((Time.time - startTimeForViewChange) / changeTime);

            lookAtTarget = Vector3.Lerp(ViewTargetObject.transform.position, NewViewTargetObject.transform.position, timeFactor);

            // The field-of-view easing takes its own 1.5 s, and here it is advanced only on frames
            // of the view change.
            GetComponent<CameraManager>().AnimateFov();

            // On arrival the staged view target, zoom, distance, offset and location become
            // current, and the location goes to MenuManagement.
            if (timeFactor >= 1)
            {
                isChangingView = false;

                ViewTargetObject = NewViewTargetObject;
                Zoom = newZoom;
                DistanceBack = newDistanceBack;
                currentLocationName = targetLocationName;
                DisplaceVector = newDisplaceVector;

                MenuManager.GetComponent<MenuManagement>().SetMenuLocation(currentLocationName);

                if (!doTheEventOnClick)
                {
                    MenuManager.GetComponent<MenuManagement>().SpecialEvent(specialEvent, specialEventName, specialEventValue);
                }


            }

        }

        // Aim first, then place: the offsets below are measured along the axes LookAt has just
        // set.
        transform.LookAt(lookAtTarget, LookUpVector);

        // Start at the followed object, then step back by the blended distance, down by the
        // blended Y offset and left by the blended X offset. For example, DistanceBack 1 blending
        // to 3 puts the camera 2 units back at timeFactor 0.5.
        transform.position = TargetObject.transform.position;
        tempDirection = transform.forward;
        tempDirection.Normalize();
        // Offsets blend from the current to the new values by timeFactor; after arrival both ends
        // are equal, so timeFactor staying at 1 has no further effect, and an instant change
        // resets it to 0 so its own values apply.
        transform.position = transform.position - Mathf.Lerp(DistanceBack, newDistanceBack, timeFactor) * tempDirection;

        tempDirection = transform.up;
        tempDirection.Normalize();
        transform.position = transform.position - Mathf.Lerp(DisplaceVector.y, newDisplaceVector.y, timeFactor) * tempDirection;

        tempDirection = transform.right;
        tempDirection.Normalize();
        transform.position = transform.position - Mathf.Lerp(DisplaceVector.x, newDisplaceVector.x, timeFactor) * tempDirection;
	}
}
