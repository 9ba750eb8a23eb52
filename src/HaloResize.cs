using UnityEngine;

/// <summary>
/// Scales a halo so it hugs RefSphere's outline as seen from the main camera.
/// </summary>
public class HaloResize : MonoBehaviour
{
    float R;
	float H;
	float D;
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
		D = (RefSphere.transform.position - Camera.mainCamera.transform.position).magnitude;
		
		//resize halo
		if ((D) > 0)
		{
			R = RefSphere.transform.localScale.x * 0.5f;
            H = haloHeight * RefSphere.transform.localScale.x * 0.5f;
			P = sizeFactor * (R + H);
			// Clamp01 keeps Acos defined when the camera is inside the sphere (D < R): theta
			// becomes 0 and x becomes 0.
			theta = Mathf.Acos(Mathf.Clamp01(R / D));
			
			x = P * Mathf.Sin(theta) / R;
			y = P / D;
			//apply transformation
			gameObject.transform.localScale = new Vector3(x, y, x);
		}
		else
		{
			// Zero distance would divide by zero in P / D, so the halo is hidden.
			gameObject.transform.localScale = new Vector3(0, 0, 0);
		}
	}
}
