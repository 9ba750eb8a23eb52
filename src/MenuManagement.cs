/*
 * Tracks the menu's current location and whether the camera is flying to it, decides which flights
 * are allowed, and carries out numbered special events. FollowCam sets the location and triggers
 * the events; menu items read the location and call CanIFlyTo.
 */
using UnityEngine;



public class MenuManagement : MonoBehaviour {

    string location = "Start";
    
    /// <summary>
    /// This starts true, so GetMenuLocation returns null until the first SetMenuLocation, although
    /// location already holds "Start".
    /// </summary>
    bool inFlight = true;

	// Use this for initialization
	void Start () {
	
	}
	
    public void SetMenuLocation(string newLocation)
    {
        location = newLocation;
        inFlight = false;
    }

    public void SetInFlight(string newLocation)
    {
        // The destination is stored at once, so CanIFlyTo, which reads the field directly, judges
        // requests against it during the flight.
        location = newLocation;
        inFlight = true;
    }

    public string GetMenuLocation()
    {
        if (inFlight)
        {
            return null;
        }
        else
        {
            return location;
        }

    }

    public void SpecialEvent(int eventId, string eventName, string eventValue)
    {
        if (eventId == 0){return;}

        if (eventId == 1)
        {
            Application.Quit();
        }else if(eventId ==2){
            // Event 2 reads both strings as integers, the index first and then the value;
            // int.Parse throws on text that is not a number.
            UnityGameManager.MenuGameSettings.SetValueOfIndex(int.Parse(eventName), int.Parse(eventValue));
        }else if(eventId ==3 ){
            if (eventValue == "expert")
            {
                UnityGameManager.MenuGameSettings.SetValueOfIndex(11, (int)CylaTro.GameSettings.GameTypes.ExpertQuick);
            }
            else if (eventValue == "basic")
            {
                UnityGameManager.MenuGameSettings.SetValueOfIndex(11, (int)CylaTro.GameSettings.GameTypes.EasyQuick);
            }
            else if (eventValue == "easy")
            {
                UnityGameManager.MenuGameSettings.SetValueOfIndex(11, (int)CylaTro.GameSettings.GameTypes.VeryEasyQuick);
            }
            else if (eventValue == "master")
            {
                UnityGameManager.MenuGameSettings.SetValueOfIndex(11, (int)CylaTro.GameSettings.GameTypes.MasterQuick);
            }
            else if (eventValue == "bang")
            {
                UnityGameManager.MenuGameSettings.SetValueOfIndex(11, (int)CylaTro.GameSettings.GameTypes.ExplosiveQuick);
            }
            else if (eventValue == "classic")
            {
                UnityGameManager.MenuGameSettings.SetValueOfIndex(11, (int)CylaTro.GameSettings.GameTypes.StandardQuick);
            }
            else if (eventValue == "sniper")
            {
                UnityGameManager.MenuGameSettings.SetValueOfIndex(11, (int)CylaTro.GameSettings.GameTypes.SniperQuick);
            }
            else if (eventValue == "debug")
            {
                UnityGameManager.MenuGameSettings.SetValueOfIndex(11, (int)CylaTro.GameSettings.GameTypes.DebugQuick);
            }
            // The scene loads even when the keyword matches none of these, leaving the setting as
            // it was.
            Application.LoadLevel("MainScene");
        }else if (eventId ==4){

        }
    }

    public bool CanIFlyTo(string targetLocation, string requestingObjectName)
    {
        // "Intro" requests are refused once away from "Start", and "Options" requests are refused
        // while at "Exit". "FinalExit" can be reached only from "Exit": at "Exit", a request for
        // "FinalExit" from any object other than "Intro" or "Options" returns true.
        if (location != "Start" &&  requestingObjectName=="Intro")
        { //climbDown
            return false;
        }

        if (location == "Exit" && requestingObjectName=="Options" )
        {
            return false;
        }

        if (targetLocation=="FinalExit" && location!="Exit" )
        {
            return false;
        }


        return true;
    }

	// Update is called once per frame
	void Update () {
	
	}
}
