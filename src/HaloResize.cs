using UnityEngine;

/// <summary>
/// Scales a halo so it hugs RefSphere's outline as seen from the main camera.
/// </summary>
public class HaloResize : MonoBehaviour
{
    float D;
	float H;
	float R;
	float P;
	float DtoR = 1.0f;
	public GameObject RefSphere;
    public float sizeFactor = 1;
    public float haloHeight = 0.1f;

	float x, y, theta;

	// Use this for initialization
	void Start()
	{	
	}

	// Update is called once per frame
	void Update()
	{
		//calculate Halo based on distance from reference object
		R = (RefSphere.transform.position - Camera.mainCamera.transform.position).magnitude;
		
		//resize halo
		if ((R) > 0)
		{
			D = RefSphere.transform.localScale.x * 0.5f;
            H = haloHeight * RefSphere.transform.localScale.x * 0.5f;
			P = sizeFactor * (D + H);
			// Clamp01 keeps Acos defined when the camera is inside the sphere (R < D): theta
			// becomes 0 and x becomes 0.
			theta = Mathf.Acos(Mathf.Clamp01(D / R));
			
			x = P * Mathf.Sin(theta) / D;
			y = P / R;
			//apply transformation
			gameObject.transform.localScale = new Vector3(x, y, x);
		}
		else
		{
			// Zero distance would divide by zero in P / R, so the halo is hidden.
			gameObject.transform.localScale = new Vector3(0, 0, 0);
		}
	}
}
