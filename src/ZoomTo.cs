/*
 * Moves a camera rig between a free overview, a follow view behind a chosen ship, and fixed
 * options and scoreboard stations. The public entry methods record the point the look should blend
 * from, stamp startTime and set a Go mode. Update then steps TargetContainer each frame and
 * switches to the matching At mode once the rig is within 0.001 units. One factor between 0 and 1
 * drives both the main camera's field of view and the inner container's depth, and
 * ChangeZoomFactor blends it over a third of a second. Going to a station, or to a ship from the
 * resting overview, saves the container's spot and factor so ZoomOut can fly back. Touch, mouse
 * and keyboard input zoom both near a ship and in the overview, and only in the overview do they
 * also orbit.
 */
using UnityGravityGE;

using UnityEngine;



public class ZoomTo : MonoBehaviour

{

	public enum ZoomModes

	{

		GoShip,

		GoStart,

		AtStart,

		GoOut,

		GoOutFast,

		AtShip,

		AtOut,

		GoOptions,

		GoScoreBoard,

		AtScoreboard,

		AtOptions,

		None

	};



	public bool IsMouse;



	public GameObject TargetObject;



	public GameObject ZoomOutTarget;

	public GameObject ZoomInitialOutTarget;

	public GameObject ZoomOutMovingLookTarget;

	public GameObject OptionsTarget;

	public GameObject ScoreboardTarget;

	public GameObject OptionsLookTarget;

	public GameObject TargetCamera;

	public GameObject TargetContainer;

	public GameObject InnerContainer;

	public GameObject optionManager;



    Vector3 PreviousLookTargetPosition;



	public ZoomModes ZoomMode = ZoomModes.None;



	public bool IsChoosingWeapon;



	/// <summary>
	/// These are reciprocals of blend durations, so 3 means a blend finishes one third of a second
	/// after it starts.
	/// </summary>
	float oneOverLookTargetAnimationTime = 3.0f;

	float oneOverZoomFactorAnimationTime = 3.0f;



	float targetZoomFactor;

	float prevZoomFactor;

	float zoomFactorStartTime;

	bool isChangingZoomFactor;

	/// <summary>
	/// ChangeZoomFactor blends to this factor at the options, scoreboard and demo stations.
	/// </summary>
	float zoomFactorScoreBoard = 0.43f;

	/// <summary>
	/// Start and Goto use this factor. At 0.45, ZoomOutPanOut gives a 48 degree field of view and
	/// an inner container depth of -12.5.
	/// </summary>
	float modelZoomOutPanFactorInitial = 0.45f;

	void	Start() { 

		// Seeds the return point, so the first ZoomOut heads for ZoomInitialOutTarget.
		InitialiseStoredPosition();

   		modelZoomOutPanFactor=modelZoomOutPanFactorInitial; 	

		// Applies the initial factor at once, because only ZoomOutPanOut writes the factor to the
		// camera and the inner container.
		ZoomOutPanOut(0);

	

		// Demo mode on first load opens the demo station. Otherwise the options panel and demo
		// title are hidden and the rig flies to the overview.
		if (AppManager.GameOptions.IsDemoMode && UnityGameManager.FirstLoad)

		{

			ZoomToDemo();

		}

		else

		{

		 optionManager.SetActive(false); 

		 optionManager.GetComponent<OptionManager>().DemoTitle.SetActive(false);

		ZoomOut() ;

		}	

	}		



	/// <summary>
	/// The overview orbits around this world point and faces it, and UpdateZoomOutLookTarget moves
	/// it with the container's height.
	/// </summary>
	Vector3 ZoomOutLookTarget

	{

		get { 	return ZoomOutMovingLookTarget.transform.position ;}

	}



	/// <summary>
	/// The blend starts from the current factor, so a blend interrupted midway carries on from
	/// where it stopped.
	/// </summary>
	void ChangeZoomFactor(float newFactor)

	{

		prevZoomFactor = modelZoomOutPanFactor;

		targetZoomFactor = newFactor;



		isChangingZoomFactor = true;

		zoomFactorStartTime = Time.time ;



	}



	void DoAnimateZoomFactor()

	{

		if (isChangingZoomFactor) 

		{

			// Example: 0.2 s after the start pct is 0.6, so the factor is 60% of the way to the
			// target. Past 1/3 s it snaps to the target and the blend ends.
			float pct = (Time.time - zoomFactorStartTime) * oneOverZoomFactorAnimationTime;

			if (pct>1.0f)

			{

				modelZoomOutPanFactor = targetZoomFactor;

				isChangingZoomFactor = false;



			}

			else

			{

				modelZoomOutPanFactor = Mathf.Lerp(prevZoomFactor, targetZoomFactor, pct);



			}

			InputControl.Instance.LogInputEvent("DoAnimateZoomFactor calling ZoomOutPanOut(0.0f)");

			// Pushes the blended factor to the field of view and the inner container on every
			// frame of the blend.
			ZoomOutPanOut(0.0f);

		}

	}

	

	public void SetAim(GameObject newTarget)

	{

		Game.CurrentGame.CurrentInputMode = Game.InputMode.Aim;



		Goto(newTarget);

	}



	public void SetMove(GameObject newTarget)

	{

		Game.CurrentGame.CurrentInputMode = Game.InputMode.Move;



		Goto(newTarget);

	}



	private Vector3 storedMainContainerLocation;

	private float storedZoomFactor;

	/// <summary>
	/// Resets the return point to the initial overview. It also runs on arrival at the overview, so
	/// a later ZoomOut goes back there unless RememberPosition runs first.
	/// </summary>
	private void InitialiseStoredPosition()

	{

		storedMainContainerLocation = ZoomInitialOutTarget.transform.position;

		storedZoomFactor = modelZoomOutPanFactorInitial;

	}



	/// <summary>
	/// Saves the container's current spot and zoom factor so ZoomOut can fly back to them.
	/// </summary>
	private void RememberPosition()

	{

		storedMainContainerLocation = TargetContainer.transform.position;

		storedZoomFactor =modelZoomOutPanFactor;

	}

	

	/// <summary>
	/// The scoreboard, demo and options entries share one sequence. Each clears the camera's local
	/// offset, blends to the station zoom, saves the current spot, shows the options panel, blocks
	/// game input, sets a Go mode and records the start of the look blend.
	/// </summary>
	public void ZoomToScoreboard()

	{

		ResetLocalMovement ();



		ChangeZoomFactor(zoomFactorScoreBoard);



		RememberPosition();

		optionManager.SetActive(true);

		if (Game.CurrentGame!=null)

		Game.CurrentGame.CurrentInputMode = Game.InputMode.None;



		ZoomMode = ZoomModes.GoScoreBoard ;

		// The look blend starts from the ship being followed, or from the overview look point when
		// no ship is targeted.
		if (TargetObject==null)

		{

		PreviousLookTargetPosition = ZoomOutLookTarget;

		}

		else

		{

		PreviousLookTargetPosition = TargetObject.transform.position;

		}

		startTime = Time.time;

		// Apart from the GoScoreBoard mode, the panel layout set up here is the only difference
		// from ZoomToOptions.
		optionManager.GetComponent<OptionManager>().SetupInGameScoreboard();

	}

	

	public void ZoomToDemo()

	{

		ResetLocalMovement ();



		ChangeZoomFactor(zoomFactorScoreBoard);



		RememberPosition();



		optionManager.SetActive(true);

		if (Game.CurrentGame!=null)

		Game.CurrentGame.CurrentInputMode = Game.InputMode.None;



		ZoomMode = ZoomModes.GoOptions  ;

		if (TargetObject==null)

		{



		PreviousLookTargetPosition = ZoomOutLookTarget;

		}

		else

		{

		PreviousLookTargetPosition = TargetObject.transform.position;

		}

		startTime = Time.time;



		optionManager.GetComponent<OptionManager>().SetupDemo();

	}



	public void ZoomToOptions()

	{

		ResetLocalMovement ();



		ChangeZoomFactor(zoomFactorScoreBoard);



		RememberPosition();



		optionManager.SetActive(true);

		if (Game.CurrentGame!=null)

		Game.CurrentGame.CurrentInputMode = Game.InputMode.None;



		ZoomMode = ZoomModes.GoOptions  ;

		if (TargetObject==null)

		{



		PreviousLookTargetPosition = ZoomOutLookTarget;

		}

		else

		{

		PreviousLookTargetPosition = TargetObject.transform.position;

		}

		startTime = Time.time;



		optionManager.GetComponent<OptionManager>().SetupInGameOptions();

	}

	

	public void ZoomOut()

	{

		ResetLocalMovement ();



		ChangeZoomFactor(storedZoomFactor);



		// Leaving the options station takes the fast return instead, and ZoomOutFast repeats the
		// blend to the same stored factor.
		if(ZoomMode == ZoomModes.AtOptions)

		{

			ZoomOutFast();

			return;

		}



		optionManager.SetActive(false);

		if (Game.CurrentGame!=null)

			Game.CurrentGame.CurrentInputMode = Game.InputMode.None;

		// Update now calls DoCameraPositionForGoOutMode each frame until the container reaches the
		// stored point.
		ZoomMode = ZoomModes.GoOut;

		if (TargetObject==null)

		{



            PreviousLookTargetPosition = ZoomOutLookTarget;

		}

		else

		{

		PreviousLookTargetPosition = TargetObject.transform.position;

		}

		startTime = Time.time;

	}



	public void ZoomOutFast()

	{

		ResetLocalMovement ();



		ChangeZoomFactor(storedZoomFactor);



		optionManager.SetActive(false);

		if (Game.CurrentGame!=null)

			Game.CurrentGame.CurrentInputMode = Game.InputMode.None;

		// Unlike ZoomOut there is no options check, and in this mode the container moves
		// zoomSpeedFast units per frame instead of zoomSpeed.
		ZoomMode = ZoomModes.GoOutFast;

		if (TargetObject==null)

		{

			PreviousLookTargetPosition = ZoomOutLookTarget;

		}

		else

		{

		PreviousLookTargetPosition = TargetObject.transform.position;

		}

		startTime = Time.time;

	}



	

	public void Goto(GameObject newTarget)

	{

		ResetLocalMovement();

		// Only a departure from the resting overview saves the spot, so going from one ship to
		// another keeps the overview position saved earlier.
		if (ZoomMode == ZoomModes.AtOut)

		{

			RememberPosition();

		}

		if (InputControl.Instance!=null)

		{

		InputControl.Instance.LogInputEvent("Goto calling ZoomOutPanOut");

		}

		// The factor jumps to the initial value with no blend. An unfinished ChangeZoomFactor
		// blend still overwrites it on the next frame.
		modelZoomOutPanFactor=modelZoomOutPanFactorInitial;

		ZoomOutPanOut(0);

		// The look blend starts from the old target, so this must run before TargetObject is
		// replaced.
		if (TargetObject==null)

		{

		PreviousLookTargetPosition = ZoomOutLookTarget;

		}

		else

		{

		PreviousLookTargetPosition = TargetObject.transform.position;

		}





		TargetObject = newTarget;

		startTime = Time.time;

		ZoomMode = ZoomModes.GoShip;

	}



	/// <summary>
	/// Clears the camera's offset inside its container so that the container's transform alone sets
	/// the view.
	/// </summary>
	void ResetLocalMovement()

	{

		TargetCamera.transform.localPosition = Vector3.zero ;

		TargetCamera.transform.localRotation = Quaternion.identity;

	}



	void DoCameraPositionForAtShipOrGoShip()

	{



		TargetContainer.transform.eulerAngles = new Vector3(40,TargetContainer.transform.eulerAngles.y,TargetContainer.transform.eulerAngles.z);

				



		 tempTargetAngle= Vector3.Angle(TargetContainer.transform.position, TargetObject.transform.position);



		// TargetObject must carry a ShipRef, whose ship supplies the position, dimensionality and
		// firing solution angles.
		tempTargetShip = TargetObject.GetComponent<ShipRef>().theShip;



		distance =0;

		distanceScale = 3f ;

		// Without a running game the container is neither moved nor turned.
		if (Game.CurrentGame==null)

		{

			return;

		}

		double angle;

		double upAngle;

	 	// In Aim mode the camera sits behind the aim direction; in other modes it sits behind the
	 	// move direction.
	 	if (Game.CurrentGame.CurrentInputMode == Game.InputMode.Aim)

		{

			angle = tempTargetShip.CurrentFiringSolution.AngleRad;

			upAngle = tempTargetShip.CurrentFiringSolution.AimUpAngleRad;

		}

		else

		{

				angle = tempTargetShip.CurrentFiringSolution.MoveAngleRad;

				upAngle = tempTargetShip.CurrentFiringSolution.MoveUpAngleRad;

		}



		if (tempTargetShip.Is2D)

		{

		 // For 2D ships the camera sits 24 units behind the heading and 24 above. Example: angle 0
		 // puts it at X-24, Y, Z+24.
		 X2 = (float) tempTargetShip.X + (float)(distanceScale  * -8 * System.Math.Cos(angle)) ;

	     Y2 = (float) tempTargetShip.Y + (float)(distanceScale * -8 * System.Math.Sin(angle)) ;

	     Z2 = (float) tempTargetShip.Z + distanceScale*8f;

		}

		else

		{

		 // Raising the up angle (aim, or move in Move mode) swings the camera over the ship. At 0 it
		 // is 24 back and 24 up. At pi/2 it sits level with the ship with no horizontal offset.
		 horizontalOffset = (float) ( distanceScale * -8f * System.Math.Cos(upAngle));

		X2 = (float) tempTargetShip.X + (float)(horizontalOffset * System.Math.Cos(angle)) ;

				     Y2 = (float) tempTargetShip.Y + (float)(horizontalOffset * System.Math.Sin(angle)) ;

				     Z2 = (float) tempTargetShip.Z +  (float)(distanceScale *8f - distanceScale  * 8f * System.Math.Sin(upAngle));



		}



		Vector3 lookTo;

			if (ZoomMode == ZoomModes.GoShip)

			{

				// The container moves at most zoomSpeed units each frame. The spot is recomputed
				// every frame, so it tracks a moving ship.
				TargetContainer.transform.position = new Vector3(	Vector3.MoveTowards(TargetContainer.transform.position, new Vector3(X2, Y2, Z2), zoomSpeed).x, 

																		Vector3.MoveTowards(TargetContainer.transform.position, new Vector3(X2, Y2, Z2), zoomSpeed).y ,

																		Vector3.MoveTowards(TargetContainer.transform.position, new Vector3(X2, Y2, Z2), zoomSpeed).z );



			distance = Vector3.Distance(TargetObject.transform.position, TargetContainer.transform.position);

				// The look point slides from the previous target to 15 units above the ship over
				// one second, since Lerp clamps its fraction at 1.
				lookTo =  Vector3.Lerp(PreviousLookTargetPosition, TargetObject.transform.position + new Vector3(0,0,lookUpHeight), Time.time - startTime);

				if (distance < 0.001f)

				{



				ZoomMode = ZoomModes.AtShip;



				lookTo = TargetObject.transform.position +  new Vector3(0,0,lookUpHeight);



				}

			}

			else{

				// In AtShip the container is no longer moved, only turned to face the ship.
				lookTo = TargetObject.transform.position +  new Vector3(0,0,lookUpHeight);

			}





						// The rig treats world +Z as up throughout.
						TargetContainer.transform.LookAt(lookTo, Vector3.forward);



	}



	public void DoCameraPositionForGoOutMode()

	{

		// The container flies back to the saved overview point at zoomSpeedFast units per frame in
		// GoOutFast mode and at zoomSpeed otherwise.
		if (ZoomMode == ZoomModes.GoOutFast)

		{

		TargetContainer.transform.position = Vector3.MoveTowards(TargetContainer.transform.position, storedMainContainerLocation, zoomSpeedFast);

		}

		else

		{

		TargetContainer.transform.position = Vector3.MoveTowards(TargetContainer.transform.position, storedMainContainerLocation, zoomSpeed);	

		}



		UpdateZoomOutLookTarget();



		distance = Vector3.Distance(storedMainContainerLocation, TargetContainer.transform.position);



		// The look blends over one third of a second toward the overview look point, which itself
		// moves with the container's height.
		Vector3 lookTo =  Vector3.Lerp(PreviousLookTargetPosition, ZoomOutLookTarget, (Time.time - startTime)  * oneOverLookTargetAnimationTime)   ;





		TargetContainer.transform.LookAt(lookTo, Vector3.forward);

		// On arrival the rig enters interactive overview mode, snaps its view to the look point
		// and resets the return point to the initial overview.
		if (distance < 0.001f)

		{

				ZoomMode = ZoomModes.AtOut;

				InputControl.Instance.EnterZoomOutMode();

				TargetContainer.transform.LookAt(ZoomOutLookTarget, Vector3.forward);



				InitialiseStoredPosition();

		}



	}



	public void DoCameraPositionForGoSomewhere(Vector3 whereToGo, Vector3 whereToLook , ZoomModes locationWhenThere)

	{

		// The speed here is zoomSpeed times 400 per second, which is 800 units per second at the
		// default, unlike the per-frame steps used elsewhere.
		TargetContainer.transform.position = Vector3.MoveTowards(TargetContainer.transform.position , whereToGo, Time.deltaTime * zoomSpeed * 400);



		distance = Vector3.Distance(whereToGo, TargetContainer.transform.position);



		// The look blend finishes a quarter second after the move begins.
		Vector3 lookTo =  Vector3.Lerp(PreviousLookTargetPosition, whereToLook, (Time.time - startTime) * 4 );

		TargetContainer.transform.LookAt(lookTo, Vector3.forward);

		if (distance < 0.001)

		{

			ZoomMode = locationWhenThere;

			TargetContainer.transform.LookAt(whereToLook, Vector3.forward);

		}



	}



	/// <summary>
	/// Units moved per frame toward a ship or the overview. GoOptions and GoScoreBoard instead
	/// scale it by 400 per second.
	/// </summary>
	public float zoomSpeed = 2f ;

	public float zoomSpeedFast = 40f;

	float lookUpHeight = 15f;

	float distance;

	UnityGravityGE.Ship tempTargetShip;

	float  X2 , Y2 , Z2;

	float distanceScale, horizontalOffset;

	float tempTargetAngle;

	void Update()

	{

		// The zoom blend runs in every mode and, while it is active, overrides each frame's zoom
		// input.
		DoAnimateZoomFactor();



		if (ZoomMode != ZoomModes.None)

		{ 

			// Near a ship only zoom input is read, because panning works only in the overview.
			if( ZoomMode == ZoomModes.GoShip || ZoomMode == ZoomModes.AtShip) // if we are going to a ship

			{

				

				DoCameraPositionForAtShipOrGoShip();



				TouchZoom();

				if (IsMouse)

				{

					MouseZoom();

					WheelZoom();

					KeyZoom();

				}

			}

			else

			if (ZoomMode == ZoomModes.GoOut || ZoomMode == ZoomModes.GoOutFast)  // if we are going back to max zoom out with user interactive
			{

				DoCameraPositionForGoOutMode();

			}

			else
			if (ZoomMode == ZoomModes.GoOptions )  

			{

				DoCameraPositionForGoSomewhere(OptionsTarget.transform.position,OptionsLookTarget.transform.position,ZoomModes.AtOptions);

			}
			else
			if (ZoomMode == ZoomModes.GoScoreBoard )  

			{

				// The scoreboard reuses the options look target.
				DoCameraPositionForGoSomewhere(ScoreboardTarget.transform.position,OptionsLookTarget.transform.position,ZoomModes.AtScoreboard);

			}

			else

			if (ZoomMode == ZoomModes.AtOut)
			{
				// Inertia is applied before this frame's input, so when inertia is on, new pan
				// input takes effect from the next frame.
				PanInertia();
				TouchZoom();
				TouchPan();
				if (IsMouse)

				{

				MouseZoom();

				MousePan();

				WheelZoom();

				KeyZoom();

				KeyPan();

				}

			}

		}



    



		}



	/// <summary>
	/// This stays true until a pinch is under way. The first moving frame of each pinch only clears
	/// it.
	/// </summary>
	bool firstDoubleTouch = true;



	private void TouchZoom()
	{
		if (Input.touchCount == 2)

		{



			if (Input.GetTouch(0).phase == TouchPhase.Moved || Input.GetTouch(1).phase == TouchPhase.Moved)



			{



				if (firstDoubleTouch)

				{										

				


					firstDoubleTouch = false;

					InputControl.Instance.LogInputEvent("TouchZoom FIRST skipping");

					return;

				}



				midPoint = new Vector2 ((Input.GetTouch (0).position.x + Input.GetTouch (1).position.x) / 2, (Input.GetTouch (0).position.y - Input.GetTouch (1).position.y) / 2);





					curDist = Input.GetTouch(0).position - Input.GetTouch (1).position ; // current distance between finger 1 and 2

					prevDist = (Input.GetTouch(0).position - Input.GetTouch(0).deltaPosition) - (Input.GetTouch(1).position - Input.GetTouch(1).deltaPosition);



				touchDelta =curDist.magnitude - prevDist.magnitude; //positive for a zoom out, negative for a zoom in



								Vector2 Deltaxy = Input.GetTouch(0).position - Input.GetTouch(1).position;

								Vector2 Delta1 = Input.GetTouch(0).deltaPosition;

								Vector2 Delta2 = Input.GetTouch(1).deltaPosition;



								// Each finger's movement is projected onto the line through both
								// fingers, pointing away from the other finger, so spreading gives
								// a positive sum and sideways drags give little. Example: each
								// finger moves 1 pixel outward, touchDelta is 2, and with
								// sensitivity 1 the factor drops by 0.2, which zooms in.
								float s1 = Vector2.Dot(Delta1, Deltaxy)  / Deltaxy.magnitude  ;

								float s2 = Vector2.Dot(Delta2, -Deltaxy)   / Deltaxy.magnitude  ;

									touchDelta = s1 + s2;

											InputControl.Instance.LogInputEvent("TouchZoom calling ZoomOutPanOut . from t1delta=" + Delta1.ToString() + " t2delta=" + Delta2.ToString() + " P1=" + Input.GetTouch(0).position.ToString() + Input.GetTouch(1).position.ToString()) ;

								ZoomOutPanOut(-0.1f*AppManager.GameOptions.ControlSensitivityLevelForUse*touchDelta);

		}

			else

			{

					// Holding two fingers still rearms the skip, so the next moving frame is
					// ignored again.
					firstDoubleTouch = true;



			}



			}

		else

		{

				firstDoubleTouch = true;



		}

		}





	void TouchPan()

	{

		if (Input.touchCount == 1)

		{

			// Both axes are scaled by 1000 over the screen width. Example: a 10 pixel horizontal
			// drag on a 1000 pixel wide screen with sensitivity 1 asks for 95 degrees.
			RotatePan(9.5f * (1000f/Screen.width) * AppManager.GameOptions.ControlSensitivityLevelForUse * Input.GetTouch (0).deltaPosition.x, 8f * (1000f/Screen.width) * AppManager.GameOptions.ControlSensitivityLevelForUse * Input.GetTouch (0).deltaPosition.y);



		}

	}





	/// <summary>
	/// The single zoom control, between 0 and 1, where 0 is the tightest view and 1 the widest.
	/// </summary>
	float modelZoomOutPanFactor; 



	/// <summary>
	/// Orbit speeds in degrees per frame: horizontal turns about world Z and vertical turns about
	/// the sideways axis.
	/// </summary>
	float xPanVelocity , yPanVelocity;



	/// <summary>
	/// Adds amount, clamps the factor to 0..1 and applies it. The field of view runs from 30 to 70
	/// degrees and the inner container's local z from 100 to -150, and passing 0 just reapplies the
	/// current factor.
	/// </summary>
	void 	ZoomOutPanOut(float amount)
	{

		modelZoomOutPanFactor += amount;

		if (modelZoomOutPanFactor < 0f)

			modelZoomOutPanFactor = 0f;



		if (modelZoomOutPanFactor > 1f)

			modelZoomOutPanFactor = 1f;



		float f = modelZoomOutPanFactor;
		Camera.main.fieldOfView = 40f * f + 30f;
		InnerContainer.transform.localPosition = new Vector3(0,0, -250 * f + 100);

	if(InputControl.Instance!=null)
		
		InputControl.Instance.LogInputEvent("ZoomCalled ZoomOutPanOut");



	}



	void	MouseZoom()

	{

        float y = Input.GetAxis("Mouse Y");

		// A right mouse drag zooms and is ignored while any touch is active. Moving the mouse up
		// raises the factor and widens the view.
		if(Input.GetMouseButton(1) && Input.touchCount==0)
		{
			if (y!=0)
			{
			InputControl.Instance.LogInputEvent("MouseZoom calling ZoomOutPanOut Ydelta="+ y.ToString()) ;
			ZoomOutPanOut(1.0f*AppManager.GameOptions.ControlSensitivityLevelForUse*y);
			}
		}
	}



	void	MousePan()

	{

        float x;

        x = Input.GetAxis("Mouse X");

        float y = Input.GetAxis("Mouse Y");

		// A left mouse drag orbits, scaled by screen width horizontally and by screen height
		// vertically.
		if (Input.touchCount==0 &&(Input.GetMouseButton(0)))

		{

			if (! (x==0f && (y==0)) )

			{

				RotatePan(40f * AppManager.GameOptions.ControlSensitivityLevelForUse * (1000f/Screen.width)  * x, 30f * AppManager.GameOptions.ControlSensitivityLevelForUse * (1000f/Screen.height) * y);



		              InputControl.Instance.LogInputEvent("MousePan Xdelta=" + x.ToString() + " Ydelta=" + y.ToString()) ;

		    }



		}



	}

	void UpdateZoomOutLookTarget()

	{

		// The overview look point stays fixed at 100 in X and Y and follows the container's
		// height, so a container at z 200 looks toward z -70.
		ZoomOutMovingLookTarget.transform.position = new Vector3(100,100,-0.35f * TargetContainer.transform.position.z);

	}





	void PanInertia()

	{





		// With inertia off nothing happens here, and RotatePan moves the view directly instead.
		if (AppManager.GameOptions.PanInertia > 0)

		{

			// Speeds within one frame's braking of zero stop outright. The rest shrink toward zero
			// by PanInertiaFactor times the braking rate per second, 1.8 vertically and 0.3
			// horizontally.
			if (yPanVelocity < panBreakingY * Time.deltaTime && yPanVelocity > -panBreakingY * Time.deltaTime)

				yPanVelocity = 0;



			if (xPanVelocity < panBreaking * Time.deltaTime && xPanVelocity > -panBreaking * Time.deltaTime)

				xPanVelocity = 0;



			if (yPanVelocity > 0)

				yPanVelocity -= AppManager.GameOptions.PanInertiaFactor * panBreakingY * Time.deltaTime;

			if (yPanVelocity < 0)

				yPanVelocity += AppManager.GameOptions.PanInertiaFactor * panBreakingY * Time.deltaTime;



			if (xPanVelocity > 0)

				xPanVelocity -= AppManager.GameOptions.PanInertiaFactor * panBreaking * Time.deltaTime;

			if (xPanVelocity < 0)

				xPanVelocity += AppManager.GameOptions.PanInertiaFactor * panBreaking * Time.deltaTime;



			// The rig keeps orbiting every frame at the decaying speed, which gives the glide
			// after input stops.
			DoRotatePanActualMove();



		}



	}





	void	RotatePan(float xMove, float yMove)

	{

		// Without inertia the move replaces the speed and is applied at once.
		if (AppManager.GameOptions.PanInertia == 0)

		{

			yPanVelocity = yMove;

			xPanVelocity = xMove;

		}

		else

		{

		yPanVelocity += yMove;

		xPanVelocity += xMove;



		// With inertia, input accumulates under a cap of 0.5 degrees per frame horizontally and
		// 0.2 vertically, times PanInertia, and PanInertia applies it later.
		if (yPanVelocity > yMaxPanVelocity * AppManager.GameOptions.PanInertia)

			yPanVelocity = yMaxPanVelocity * AppManager.GameOptions.PanInertia;

		if (yPanVelocity < -yMaxPanVelocity * AppManager.GameOptions.PanInertia)

			yPanVelocity = -yMaxPanVelocity * AppManager.GameOptions.PanInertia;



		if (xPanVelocity > xMaxPanVelocity * AppManager.GameOptions.PanInertia)

			xPanVelocity = xMaxPanVelocity * AppManager.GameOptions.PanInertia;

		if (xPanVelocity < -xMaxPanVelocity * AppManager.GameOptions.PanInertia)

			xPanVelocity = -xMaxPanVelocity * AppManager.GameOptions.PanInertia;



		return;

		}

		DoRotatePanActualMove();



	}



	void DoRotatePanActualMove()

	{



		// Turns the container around the look point about world Z, which keeps its height.
		TargetContainer.transform.RotateAround(ZoomOutLookTarget, Vector3.forward, xPanVelocity);

		Vector3 xyVector = ZoomOutLookTarget -  TargetContainer.transform.position;

		// The tilt axis is horizontal and perpendicular to the line of sight.
		Vector3 yAxis = Vector3.Cross(xyVector , Vector3.forward);

		float angleToVert = Vector3.Angle( TargetContainer.transform.up,Vector3.forward);



		// A tilt is refused if it would take the container's up direction more than 88 degrees
		// from world Z. The horizontal turn already made is kept.
		if (TargetContainer.transform.position.z < 0 && angleToVert + yPanVelocity > 88) return;

		if (TargetContainer.transform.position.z > 0 && angleToVert - yPanVelocity > 88) return;



		TargetContainer.transform.RotateAround(ZoomOutLookTarget, yAxis, yPanVelocity);



			// The look point is refreshed for the new height before the container turns to face
			// it.
			UpdateZoomOutLookTarget();



		TargetContainer.transform.LookAt(ZoomOutLookTarget, Vector3.forward);

	}



	void KeyZoom()

	{

		if (Input.GetKey(KeyCode.Comma) )

		{

			InputControl.Instance.LogInputEvent("Keypress ,");

			// At the speed of 50 the factor changes by 0.5 per second, so the full range takes two
			// seconds. Comma widens the view and period narrows it.
			ZoomOutPanOut(Time.deltaTime * 0.01f * keyboardRotateSpeed);

		}

		else 

			if (Input.GetKey(KeyCode.Period) )

		{

			InputControl.Instance.LogInputEvent("Keypress .");

			ZoomOutPanOut(-Time.deltaTime * 0.01f * keyboardRotateSpeed);

		}



	}

	void KeyPan()

	{

		// Only one arrow key counts per frame, checked in the order right, left, up, down. Each
		// passes 100 times the frame time to RotatePan.
		if (Input.GetKey(KeyCode.RightArrow))

		{

			RotatePan(-Time.deltaTime*2f*keyboardRotateSpeed, 0);

		}

		else 


			if (Input.GetKey(KeyCode.LeftArrow))

		{

			RotatePan(Time.deltaTime*2f*keyboardRotateSpeed, 0);

		}

		else 

			if (Input.GetKey(KeyCode.UpArrow))

		{

			RotatePan(0, -Time.deltaTime*2f*keyboardRotateSpeed);

		}

		else 


			if (Input.GetKey(KeyCode.DownArrow))

		{

			RotatePan(0, Time.deltaTime*2f*keyboardRotateSpeed);

		}



	}



	void WheelZoom()

	{

		if (Input.GetAxis("Mouse ScrollWheel") != 0f )

		{

			InputControl.Instance.LogInputEvent("Wheel zoom" + Input.GetAxis("Mouse ScrollWheel"));

			// Scrolling forward gives a positive axis and lowers the factor, which zooms in. An
			// axis of 0.1 with sensitivity 1 lowers it by 0.5.
			ZoomOutPanOut(-5f*AppManager.GameOptions.ControlSensitivityLevelForUse* Input.GetAxis("Mouse ScrollWheel"));

		}

	}



	public float MINSCALE = 2f;

	public float MAXSCALE = 5f;

	public float varianceInDistances = 5f;



	Vector2 prevDist = new Vector2(0,0);

	Vector2 curDist = new Vector2 (0,0);

	Vector2 midPoint = new Vector2(0,0);



	float keyboardRotateSpeed = 50f;



	public float zoomPanSpeed = 80f;



	/// <summary>
	/// These cap the per-frame orbit speed when inertia is on, scaled by PanInertia.
	/// </summary>
	float xMaxPanVelocity = 0.5f;

	float yMaxPanVelocity = 0.2f;



	float panBreaking = .3f;

	float panBreakingY = 1.8f;



	float startTime;



	float touchDelta;

}
