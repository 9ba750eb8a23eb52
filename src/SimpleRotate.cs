using UnityEngine;

public class SimpleRotate : MonoBehaviour {

	public float speed = 1.0f;
	public Vector3 axis = Vector3.up;
	/// <summary>
	/// Stop and Go pause and resume the spin without changing speed or axis.
	/// </summary>
	bool IsGo = true;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		if (IsGo)
		{
			transform.Rotate(axis * Time.deltaTime * speed);
		}
	}
	
	public void Stop()
	{
		IsGo = false;
	}
	
	public void Go()
	{
		
		IsGo = true;
	}
}
