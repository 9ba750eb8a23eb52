using UnityEngine;

#if UNITY_EDITOR
using UnityEditor;
#endif

// This class rotates the current GameObject around the centre point.
// It has inspector settings for changing rotation speed, and for slerping from the old rotation/distance to the current.
[AddComponentMenu("Space Graphics Toolkit/Camera Free Orbit")]
[ExecuteInEditMode]
public class SGT_CameraFreeOrbit : SGT_Monobehaviour
{
	[SerializeField] private Vector3 centre;
	
	[SerializeField] private float rotationSpeed = 2500.0f;
	[SerializeField] private float rotationSmooth = 0.1f;
	
	[SerializeField] private float distanceTarget = 100.0f;
	[SerializeField] private float distanceMin = 1.0f;
	[SerializeField] private float distanceMax = 1000.0f;
	[SerializeField] private float distanceSpeed = 1.0f;
	[SerializeField] private float distanceSmooth = 0.1f;
	
	[SerializeField] private Quaternion rotationExpected;
	private Quaternion rotationTarget = Quaternion.identity;
	
	private float distanceCurrent;
	private float distanceVelocity;
	
	private bool recalculateOrbit;
	
	public Vector3 Centre   { set { if (value != centre) { centre = value; recalculateOrbit = true; } } get { return centre; } }
	public float RotationSpeed { set { rotationSpeed = value; } get { return rotationSpeed; } }
	public float RotationSmooth { set { rotationSmooth = value; } get { return rotationSmooth; } }
	public float DistanceTarget { set { distanceTarget = value; } get { return distanceTarget; } }
	public float DistanceMin    { set { distanceMin = value; } get { return distanceMin; } }
	public float DistanceMax    { set { distanceMax = value; } get { return distanceMax; } }
	public float DistanceSpeed  { set { distanceSpeed = value; } get { return distanceSpeed; } }
	public float DistanceSmooth { set { distanceSmooth = value; } get { return distanceSmooth; } }
	
	public override UnityEngine.Object[] UndoTargets
	{
		get
		{
			return new UnityEngine.Object[] { this };
		}
	}
	
	public void AwakeAgain()
	{
		distanceCurrent = distanceTarget;
		rotationTarget  = transform.localRotation;
	}
	
	public void Update()
	{
		if (Input.GetKey(KeyCode.Mouse0) == true && GUIUtility.hotControl == 0)
		{
			float x = SGT_InputHelper.DragY * -rotationSpeed;
			float y = SGT_InputHelper.DragX * +rotationSpeed;
			
			rotationTarget = rotationTarget * Quaternion.Euler(x, y, 0.0f);
		}
		
		distanceTarget = distanceTarget - SGT_InputHelper.Zoom * (1.0f + distanceTarget - distanceMin) * distanceSpeed;
		
		rotationTarget.x = Mathf.Clamp(rotationTarget.x, -90.0f, 90.0f);
		distanceTarget   = Mathf.Clamp(distanceTarget, distanceMin, distanceMax);
		
		var rotation = transform.localRotation;
		
		if (SGT_Helper.Approximately(rotationExpected, rotation) == false)
		{
			rotationExpected = rotation;
			recalculateOrbit = true;
			
			if (Application.isPlaying == false)
			{
				rotationTarget = rotation;
			}
		}
		
		if (SGT_Helper.Approximately(rotation, rotationTarget) == false)
		{
			recalculateOrbit = true;
		}
		
		if (Mathf.Approximately(distanceCurrent, distanceTarget) == false)
		{
			recalculateOrbit = true;
			
			if (Application.isPlaying == false)
			{
				distanceCurrent = distanceTarget;
			}
		}
		
		if (recalculateOrbit == true)
		{
			distanceCurrent = Mathf.SmoothDamp(distanceCurrent, distanceTarget, ref distanceVelocity, distanceSmooth, float.PositiveInfinity, SGT_Helper.DeltaTime);
			
			transform.localPosition = centre;
			transform.localRotation = Quaternion.Slerp(rotation, rotationTarget, rotationSmooth);
			transform.Translate(0.0f, 0.0f, -distanceCurrent);
		}
		
		recalculateOrbit = false;
	}
}
