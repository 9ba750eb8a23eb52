/*
 * Drives one sector of a level-select menu through five modes: out, zooming in, in, level picked
 * and zooming out. Mouse handlers, button callbacks and the public SetTo methods change zoomMode
 * and call a matching SetVisualsFor method that toggles child objects once. Update then reads
 * zoomMode each frame to animate the hex, camera, title group and hero object between marker
 * positions. When the camera lerp passes 1, Update switches to In or Out. clickTime is shared by
 * both paths, so every animation is timed from the latest click, while SectorManager shrinks or
 * grows the other sectors.
 */
using UnityEngine;
using CylaTro;

public class SectorGui : MonoBehaviour {

	/// <summary>
	/// Set only by the SetTo methods, each of which also applies the matching visuals.
	/// </summary>
	private ZoomModes zoomMode;

	//this is the manager object
	public GameObject SectorManager;

	public GameObject SectorTitle;
	public GameObject ProgressBarBack;
	public GameObject ProgressBarA;
	public GameObject ProgressBarB;
	public GameObject Hex;
	public GameObject Post;
	public GameObject Border;

	public GameObject ZoomOutBits;

	public GameObject HeroMammoth;
	public GameObject HeroMammothInPos;
	public GameObject HeroMammothOutPos;

	public GameObject HexZoomInTarget;
	public GameObject HexZoomOutTarget;

	public GameObject SectorDescription1;
	public GameObject SectorDescription2;

	public GameObject LevelDescription1;
	public GameObject LevelDescription2;
	public GameObject LevelTitle1;
	public GameObject LevelTitle2;
	public GameObject LevelSubTitle1;
	public GameObject LevelSubTitle2;
	public GameObject LevelScore1;
	public GameObject Paw1;
	public GameObject Paw2;
	public GameObject Paw3;

	public GameObject[] Levels;

	public string SectorName="Sector";

	public Material Mat1;
	public Material Mat2;
	public Material TitleMat1;
	public Material TitleMat2;

	public bool DoMouseOver=true;
	/// <summary>
	/// Seconds after a click during which the highlight materials are forced on, whatever the hover
	/// state.
	/// </summary>
	private float ClickShowTime=0.01f;

	public GameObject BackButton;
	public GameObject StartButton;

	private string levelName="";
	
	public void SetLevelName(string name)
	{
		levelName=name;
	}

	/// <summary>
	/// The in rotation comes from Start, and the out poses are recorded when zooming in begins.
	/// Zooming out returns to these recorded poses, so it expects an earlier zoom-in.
	/// </summary>
	private Quaternion ZoomInOrientation;
	private Quaternion ZoomOutOrientation;
	private Vector3 ZoomOutCameraLocation;
	private Vector3 ZoomOutCameraLookTarget;
	
	private string selectedLevel="";
	
	public Vector3 SectorTitleScaleAtOut=new Vector3(0.7f,0.7f,0.7f);
	
	public Vector3 SectorTitleScaleAtIn=new Vector3(0.4f,0.4f,0.4f);
	
	private int shrinkGrowMode=0; // -1=shrinking /// 1=growing
	
	/// <summary>
	/// Seconds a shrink or grow takes. For example, 0.25 s into a shrink gives a scale of 0.5.
	/// </summary>
	private float shrinkGrowTime=0.5f;	
	
	private float shrinkGrowStartTime=0.0f;
	
	/// <summary>
	/// Time of the last click or back press; the zoom animations and the click highlight measure
	/// from it.
	/// </summary>
	private float clickTime=0.0f;

	private float zoomOutCameraZoom=30.0f;

	private float heroObjectFlightTime=1.5f;
	
	public GameObject Galaxy;
	
	public GameObject HeroObject;
	
	public GameObject CameraTargetLocation;
	public GameObject CameraLookTarget;
	public GameObject TargetCamera;
	
	public Vector2 DisplaceVector;
	
	
	// Use this for initialization
	void Start () {
		
		//create the campaign if it doesn't exist
		Campaign.Current();
		
		// Read before SetToOut turns camera facing on, so this is the rotation the object has in
		// the scene; zooming in returns to it.
		ZoomInOrientation=gameObject.transform.rotation;
		
		SetToOut();
	}
	
	private enum ZoomModes {Out,ZoomingIn,In,ZoomingOut,InLevelSelected};
	
	private bool isMouseOver=false;
	
	// Update is called once per frame
	void Update () {
		//any highlighting
		
		if(DoMouseOver&&Time.time-clickTime<ClickShowTime)
		{
			// Branch order sets priority: a fresh click highlights in any mode, and hover
			// highlights only while Out. Leaving the sector restores the normal materials, while
			// hovering in other modes leaves materials unchanged.
			Border.renderer.sharedMaterial=Mat2;
			Post.renderer.sharedMaterial=Mat2;
			ProgressBarBack.renderer.sharedMaterial=Mat2;
			SectorTitle.renderer.material=TitleMat2;
		} else if (DoMouseOver&&isMouseOver&&zoomMode==ZoomModes.Out)
		{
			Border.renderer.sharedMaterial=Mat2;
			Post.renderer.sharedMaterial=Mat2;
			ProgressBarBack.renderer.sharedMaterial=Mat2;
			SectorTitle.renderer.material=TitleMat2;
		} else if (DoMouseOver&&!isMouseOver)
		{
			Border.renderer.sharedMaterial=Mat1;
			Post.renderer.sharedMaterial=Mat1;
			ProgressBarBack.renderer.sharedMaterial=Mat1;
			SectorTitle.renderer.material=TitleMat1;
		}
		
		//animation between positions
		
		if(zoomMode==ZoomModes.ZoomingIn)
		{
			// The object moves over 1.2 s while the camera takes 2.2 s. At 1.1 s, lerpBy is about
			// 0.92, lerpByCam is 0.5 and the look target is ahead at 0.75. Unity's Lerp clamps t
			// to 1, so parts that finish early hold still.
			float lerpBy=(Time.time-clickTime)/1.2f;
			
			gameObject.transform.rotation=Quaternion.Lerp(ZoomOutOrientation,ZoomInOrientation,lerpBy);
			
			gameObject.transform.position=Vector3.Lerp(HexZoomOutTarget.transform.position,HexZoomInTarget.transform.position,lerpBy);

			float lerpByCam=(Time.time-clickTime)/2.2f;

			TargetCamera.transform.position=Vector3.Lerp(ZoomOutCameraLocation,CameraTargetLocation.transform.position,lerpByCam);
			TargetCamera.transform.LookAt(Vector3.Lerp(ZoomOutCameraLookTarget,CameraLookTarget.transform.position,lerpByCam*1.5f),Vector3.down);
			// Requested every frame of the zoom: 25 going in, 50 going out.
			TargetCamera.GetComponent<CameraManager>().ChangeFieldOfView(25.0f);
						
			ZoomOutBits.transform.localScale=Vector3.Lerp(SectorTitleScaleAtOut,SectorTitleScaleAtIn,lerpByCam);

			// Scaled by 1.2, the hero object arrives after about 1.83 s, before the camera does.
			HeroMammoth.transform.position=Vector3.Lerp(HeroMammothOutPos.transform.position,HeroMammothInPos.transform.position,lerpByCam*1.2f);
			
			
			
				// Switches only after 2.2 s, when every tween here has reached its end.
				if(lerpByCam>1.0f)
				{
					SetToIn();
				}			
		}
		if(zoomMode==ZoomModes.ZoomingOut)
		{
			// Uses the same timings as zooming in, run backward to the recorded poses. Here the
			// look target is not sped up, and the hero's factor of 1.1 brings it home at 2 s.
			float lerpBy=(Time.time-clickTime)/1.2f;
			
			gameObject.transform.rotation=Quaternion.Lerp(ZoomInOrientation,ZoomOutOrientation,lerpBy);

			gameObject.transform.position=Vector3.Lerp(HexZoomInTarget.transform.position,HexZoomOutTarget.transform.position,lerpBy);

			float lerpByCam=(Time.time-clickTime)/2.2f;
			
			TargetCamera.transform.position=Vector3.Lerp(CameraTargetLocation.transform.position,ZoomOutCameraLocation,lerpByCam);
			TargetCamera.transform.LookAt(Vector3.Lerp(CameraLookTarget.transform.position,ZoomOutCameraLookTarget,lerpByCam),Vector3.down);
			TargetCamera.GetComponent<CameraManager>().ChangeFieldOfView(50.0f);
			
			ZoomOutBits.transform.localScale=Vector3.Lerp(SectorTitleScaleAtIn,SectorTitleScaleAtOut,lerpByCam);
			
			HeroMammoth.transform.position=Vector3.Lerp(HeroMammothInPos.transform.position,HeroMammothOutPos.transform.position,lerpByCam*1.1f);

			// The Out state turns camera facing, following and the click collider back on.
			if(lerpByCam>1.0f)
			{
				SetToOut();
			}			
		}
		//animate shrink
		if(shrinkGrowMode==-1)
		{
			// Runs every frame while the mode is set; after 0.5 s, Lerp holds the scale at zero.
			gameObject.transform.localScale=Vector3.Lerp(Vector3.one,new Vector3(0,0,0),(Time.time-shrinkGrowStartTime)/shrinkGrowTime);
		}
		//animate growth
		if(shrinkGrowMode==1)
		{
			gameObject.transform.localScale=Vector3.Lerp(new Vector3(0,0,0),Vector3.one,(Time.time-shrinkGrowStartTime)/shrinkGrowTime);
		}
		
	}
	
	/// <summary>
	/// Resting state: the post shows, the collider takes clicks, FollowCam resumes and
	/// ControlAnimationFromHere is cleared. All level objects are hidden.
	/// </summary>
	private void SetVisualsForOut()
	{
		ZoomOutBits.transform.localScale=SectorTitleScaleAtOut;
		
		SectorDescription1.SetActive(false);
		SectorDescription2.SetActive(false);
		LevelDescription1.SetActive(false);
		LevelDescription2.SetActive(false);
		LevelTitle1.SetActive(false);
		LevelTitle2.SetActive(false);
		LevelSubTitle1.SetActive(false);
		LevelSubTitle2.SetActive(false);
		LevelScore1.SetActive(false);

		BackButton.SetActive(false);
		StartButton.SetActive(false);

		Post.SetActive(true);

		collider.enabled=true;

		Paw1.SetActive(false);
		Paw2.SetActive(false);
		Paw3.SetActive(false);
		
		gameObject.GetComponent<FaceCamera>().StartFacing();
		
		TargetCamera.GetComponent<FollowCam>().StartFollowing();
		TargetCamera.GetComponent<CameraManager>().ControlAnimationFromHere=false;

		foreach(GameObject g in Levels)
		{
			g.SetActive(false);
		}
	}
	
	/// <summary>
	/// Shows the sector descriptions, the back button and every level object, refreshing each
	/// score. The sector's own collider stays off.
	/// </summary>
	private void SetVisualsForIn()
	{
		ZoomOutBits.SetActive(true);
		
		ZoomOutBits.transform.localScale=SectorTitleScaleAtIn;
		
		
		SectorDescription1.SetActive(true);
		SectorDescription2.SetActive(true);
		LevelDescription1.SetActive(false);
		LevelDescription2.SetActive(false);
		LevelTitle1.SetActive(false);
		LevelTitle2.SetActive(false);
		LevelSubTitle1.SetActive(false);
		LevelSubTitle2.SetActive(false);
		LevelScore1.SetActive(false);
		BackButton.SetActive(true);	
		BackButton.GetComponent<SectorBackOrStartGui>().ClearHighlight();
		StartButton.SetActive(false);

		Post.SetActive(false);

		collider.enabled=false;
		
		Paw1.SetActive(false);
		Paw2.SetActive(false);
		Paw3.SetActive(false);
		
		foreach(GameObject g in Levels)
		{
			g.SetActive(true);
			g.GetComponent<LevelGui>().UpdateScore();
		}
		
		
	}
	
	/// <summary>
	/// Stops galaxy rotation, camera facing and FollowCam, then records the current rotation,
	/// camera position and hero position. These serve as the zoom's start poses and, later, its
	/// return poses.
	/// </summary>
	private void SetVisualsForZoomingIn()
	{
		ZoomOutBits.SetActive(true);
		
		Galaxy.GetComponent<SimpleRotate>().Stop();
		gameObject.GetComponent<FaceCamera>().StopFacing();
		ZoomOutOrientation=gameObject.transform.rotation;
		
		ZoomOutCameraLocation=TargetCamera.transform.position;
		// The camera starts looking at the hero object and turns toward CameraLookTarget.
		ZoomOutCameraLookTarget=HeroMammoth.transform.position;
		
		TargetCamera.GetComponent<FollowCam>().StopFollowing();
		TargetCamera.GetComponent<CameraManager>().ControlAnimationFromHere=true;
		
		collider.enabled=false;
		
		foreach(GameObject g in Levels)
		{
			g.SetActive(false);
		}

		Post.SetActive(false);

	}
	
	
	/// <summary>
	/// Unwinds the selection: the galaxy spins again, SectorManager grows the other sectors back,
	/// and every level is deselected and hidden.
	/// </summary>
	private void SetVisualsForZoomingOut()
	{
		ZoomOutBits.SetActive(true);
		
		ZoomOutBits.transform.localScale=SectorTitleScaleAtIn;
		

		SectorDescription1.SetActive(false);
		SectorDescription2.SetActive(false);
		LevelDescription1.SetActive(false);
		LevelDescription2.SetActive(false);
		LevelTitle1.SetActive(false);
		LevelTitle2.SetActive(false);
		LevelSubTitle1.SetActive(false);
		LevelSubTitle2.SetActive(false);
		LevelScore1.SetActive(false);

		BackButton.SetActive(false);
		StartButton.SetActive(false);

		Post.SetActive(false);

		
		collider.enabled=false;
		
		Paw1.SetActive(false);
		Paw2.SetActive(false);
		Paw3.SetActive(false);
		
		Galaxy.GetComponent<SimpleRotate>().Go();
		
		// This is the GameObject name, which SectorManager uses to skip this sector.
		SectorManager.GetComponent<SectorManager>().SectorUnSelected(name);
		
		foreach(GameObject g in Levels)
		{
			g.GetComponent<LevelGui>().DeSelect();
			g.SetActive(false);
		}
		
	}
	
	/// <summary>
	/// Shows the picked level's details from the campaign, so selectedLevel must already be set, as
	/// SetSelectedLevel does.
	/// </summary>
	private void SetVisualsForInLevelSelected()
	{
		ZoomOutBits.SetActive(false);

		SectorDescription1.SetActive(false);
		SectorDescription2.SetActive(false);
		LevelDescription1.SetActive(true);
		LevelDescription2.SetActive(true);
		LevelTitle1.SetActive(true);
		LevelTitle2.SetActive(true);
		LevelSubTitle1.SetActive(true);
		LevelSubTitle2.SetActive(true);
		LevelScore1.SetActive(true);

		BackButton.SetActive(true);
		StartButton.SetActive(true);
		
		Post.SetActive(false);

		collider.enabled=false;

		// These are overridden below by the paw count.
		Paw1.SetActive(true);
		Paw2.SetActive(true);
		Paw3.SetActive(true);
		
		//now set the texts
		Level l=Campaign.Current().GetLevel(selectedLevel);
		
		// Target line length passed to AddLineBreaks for both description copies.
		int desiredLineLength=35;
		
		LevelDescription1.GetComponent<TextMesh>().text=l.Description.AddLineBreaks(desiredLineLength);
		LevelDescription2.GetComponent<TextMesh>().text=l.Description.AddLineBreaks(desiredLineLength);
		LevelTitle1.GetComponent<TextMesh>().text=l.Title;
		LevelTitle2.GetComponent<TextMesh>().text=l.Title;
		LevelSubTitle1.GetComponent<TextMesh>().text=l.SubTitle;
		LevelSubTitle2.GetComponent<TextMesh>().text=l.SubTitle;
		
		Campaign.Score s=Campaign.Current().GetScoreForLevel(selectedLevel);
				
		// A score of zero or less shows an empty label.
		if(s.Number>0)
		{
			LevelScore1.GetComponent<TextMesh>().text=s.Number.ToString();
		} else
		{
			LevelScore1.GetComponent<TextMesh>().text="";
		}
		
		// Paws light up cumulatively; for example, 2 paws shows Paw1 and Paw2 and hides Paw3.
		if(s.Paws>=1)
		{
			Paw1.SetActive(true);
		} else
		{
			Paw1.SetActive(false);
		}

		if(s.Paws>=2)
		{
			Paw2.SetActive(true);
		} else
		{
			Paw2.SetActive(false);
		}
		
		if(s.Paws>=3)
		{
			Paw3.SetActive(true);

		} else
		{
			Paw3.SetActive(false);
		}
		
		
	}
	
	/// <summary>
	/// Records the choice, deselects every level with a different LevelName, then applies the
	/// level-picked visuals. Unlike SetToInLevelSelected, it leaves zoomMode unchanged.
	/// </summary>
	public void SetSelectedLevel(string levelName)
	{
		selectedLevel=levelName;
		
		foreach(GameObject g in Levels)
		{
			if(g.GetComponent<LevelGui>().LevelName!=levelName)
			{
				g.GetComponent<LevelGui>().DeSelect();
			}
		}
		
		SetVisualsForInLevelSelected();
	}
	
	/// <summary>
	/// Scales this sector to zero over 0.5 s; SectorManager calls it on the other sectors.
	/// </summary>
	public void Shrink()
	{
		shrinkGrowStartTime=Time.time;
		shrinkGrowMode=-1;
	}
	
	public void GrowBack()
	{
		shrinkGrowStartTime=Time.time;
		shrinkGrowMode=1;
	}
	
	
	/// <summary>
	/// clickTime is set first so the highlight and zoom timers start at this click.
	/// </summary>
	private void DoClick()
	{
		clickTime=Time.time;
		
		SetToZoomingIn();
		SectorManager.GetComponent<SectorManager>().SectorSelected(name);
	}
	
	public void SetToZoomingOut()
	{
		zoomMode=ZoomModes.ZoomingOut;
		SetVisualsForZoomingOut();
	}
	
	public void SetToOut()
	{
		zoomMode=ZoomModes.Out;
		SetVisualsForOut();
	}
	
	public void SetToInLevelSelected()
	{
		zoomMode=ZoomModes.InLevelSelected;
		SetVisualsForInLevelSelected();
	}
	
	public void SetToIn()
	{
		zoomMode=ZoomModes.In;
		SetVisualsForIn();
	}
	
	public void SetToZoomingIn()
	{
		zoomMode=ZoomModes.ZoomingIn;
		SetVisualsForZoomingIn();
	}
	
	void OnMouseOver(){
		isMouseOver=true;
	}
	
	void OnMouseExit(){
		isMouseOver=false;
	}
	
	
	/// <summary>
	/// Needs the collider, which only the Out state enables, so a sector can be clicked only while
	/// zoomed out.
	/// </summary>
	void OnMouseDown()
	{
		DoClick();
	}
	
	/// <summary>
	/// Resetting clickTime starts the zoom-out animation from now.
	/// </summary>
	public void BackClicked()
	{
		SetToZoomingOut();
		clickTime=Time.time;
	}
	
	public void StartClicked()
	{
		// Launches the level picked with LevelGui.
		UnityGameManager.SetCampaign(selectedLevel);      
        // Stores the campaign game type in menu setting 11, then loads MainScene.
        UnityGameManager.MenuGameSettings.SetValueOfIndex(11, (int)GameSettings.GameTypes.Campaign);
        Application.LoadLevel("MainScene");
	}
}
