/*
 * A clickable menu button that sends the hero and the camera to another menu location. On click it
 * starts the hero's flight if MenuManagement allows it, and it always passes the same target,
 * timing and event data to FollowCam.ChangeViewTo, which makes the same check. Each frame it sets
 * its hover material, turns its collider off while the menu is at its own target, and can hide
 * itself depending on the current location.
 */
using UnityEngine;



public class MainMenuItem : MonoBehaviour {

    public GameObject HeroObject;
    public GameObject TargetLocation;
    public GameObject TargetCamera;
    public GameObject LookAtLocation;

    public bool DoEventOnClick;

    public string targetLocName;
    public GameObject MenuManager;
    public float flightTime = 1;
    public float NewZoom = 50;
    public float NewDistanceBack = 1;
    public Vector2 NewDisplaceVector = new Vector2(0, 0);
    public float NewDirectionAngle = 0;
    public string ClickObjectName;

    public bool DoMouseOver = false;

    public bool HideWhenAtLoc = false;
    public bool HideWhenNotAtLoc = false;
    public string OnlyVisibleAt = string.Empty; //default for almost any button


    //public event sample
    public int specialEvent = 0;
    public string specialEventDataName = string.Empty;
    public string specialEventDataValue = string.Empty;

    Ray tempCursorRay = new Ray();
    RaycastHit tempHit = new RaycastHit();

    public Material Mat1;
    public Material Mat2;
    public GameObject MouseOverGameObject;
    float clickTime;
    float ClickShowTime = 0.01f;
    bool isMouseOver = false;

    Vector3 StartScale;


    // Use this for initialization
    void Start()
    {
        // Captured once so that hiding by zero scale can be undone.
        StartScale = transform.localScale;
    }

    // Update is called once per frame
    void Update()
    {
        if (DoMouseOver && Time.time - clickTime < ClickShowTime)
        {
            MouseOverGameObject.renderer.sharedMaterial = Mat2;
        }
        else if (DoMouseOver && isMouseOver)
        {
            MouseOverGameObject.renderer.sharedMaterial = Mat2;
        }
        else if (DoMouseOver && !isMouseOver)
        {
            MouseOverGameObject.renderer.sharedMaterial = Mat1;
        }

        // While a flight is in progress GetMenuLocation returns null, which never equals a
        // non-null targetLocName, so the collider stays on during flights.
        if (MenuManager.GetComponent<MenuManagement>().GetMenuLocation() == targetLocName)
        {
            gameObject.collider.enabled = false;
        }
        else
        {
            gameObject.collider.enabled = true;
        }
        // HideWhenNotAtLoc wins if both flags are set. Hiding uses zero scale instead of
        // deactivation, so Update keeps running and can restore the item. During a flight the null
        // location hides HideWhenNotAtLoc items and shows HideWhenAtLoc items for any non-null
        // OnlyVisibleAt.
        if (HideWhenNotAtLoc)
        {

            if (MenuManager.GetComponent<MenuManagement>().GetMenuLocation() != OnlyVisibleAt)
            {
                transform.localScale = Vector3.zero;

            }
            else
            {
                transform.localScale = StartScale;
            }

        }
        else if (HideWhenAtLoc)
        {
            if (MenuManager.GetComponent<MenuManagement>().GetMenuLocation() == OnlyVisibleAt)
            {
                transform.localScale = new Vector3(0, 0, 0);
            }
            else
            {
                transform.localScale = StartScale;
            }
        }
    }

    void DoClick(){
        clickTime = Time.time;

        // The hero moves only where CanIFlyTo lets the camera follow.
        if (MenuManager.GetComponent<MenuManagement>().CanIFlyTo(targetLocName, ClickObjectName))
        {
            HeroObject.GetComponent<FlyForMenu>().StartFlight(TargetLocation, flightTime);
        }
        // The same flightTime drives both hero and camera, so they arrive together; with 0 both
        // jump at once.
        TargetCamera.GetComponent<FollowCam>().ChangeViewTo(LookAtLocation, NewZoom, NewDistanceBack, NewDisplaceVector, NewDirectionAngle, flightTime, targetLocName, TargetLocation, ClickObjectName, specialEvent, specialEventDataName, specialEventDataValue, DoEventOnClick);
    }

    void OnMouseOver()
    {
        isMouseOver = true;
    }

    void OnMouseExit()
    {
        isMouseOver = false;
    }

    void OnMouseDown()
    {
        DoClick();
    }
}
