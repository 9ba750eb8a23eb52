/*
 * Moves this object from where it stood to another object's position over a set time. StartFlight
 * records the start point and timing. UpdateFlight advances the move, but this class's own Update
 * never calls it, so another component must call it each frame.
 */
using UnityEngine;



public class FlyForMenu : MonoBehaviour{
    GameObject newLocation;
    float timeOfFlight;
    float startTimeForFlight;
    bool inFlight;
    float timeFactor;
    Vector3 startPosition;

    public void Start()
    {
    }
	
	public void UpdateFlight()
    {
        if (inFlight)
        {
            timeFactor = Mathf.Clamp01((Time.time - startTimeForFlight) / timeOfFlight);

            // The end point is read again each frame, so a target that moves during the flight is
            // still reached.
            transform.position = Vector3.Lerp(startPosition, newLocation.transform.position, timeFactor);


            if (timeFactor >= 1)
            {
                inFlight = false;
            }


        }
	}

    void Update()
    {
    

    }

    public void StartFlight(GameObject theNewLocation, float timeFlightMustTake)
    {
        startPosition = gameObject.transform.position;
        // A zero duration jumps to the target at once and leaves no flight running.
        if ((timeFlightMustTake == 0))
        {
            inFlight = false;
            transform.position = theNewLocation.transform.position;
        }
        else
        {
            newLocation = theNewLocation;
            timeOfFlight = timeFlightMustTake;
            startTimeForFlight = Time.time;
            inFlight = true;
        }
    }
}
