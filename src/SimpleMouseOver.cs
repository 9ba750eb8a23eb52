using UnityEngine;

public class SimpleMouseOver : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{}
	
	// Update is called once per frame
	void Update ()
	{
		//Highlight if clicked recently
		if (Time.time - clickTime < clickShowTime)
		{
			// Using renderer.material gives this object its own material instance, so other
			// objects keep their colour.
			renderer.material.color = Color.yellow;
		}
		//Else highlight if moused over
		else if (isMouseOver == true) 	
		{
			renderer.material.color = Color.yellow;	
		}
		//Clear the highlight while out
		else if (isMouseOver == false)  
		{
			renderer.material.color  = Color.white;
		}
		
	}

	/// <summary>
	/// Unity calls these only if the object has a collider.
	/// </summary>
	void OnMouseOver()
	{
		isMouseOver = true;
	}

	void OnMouseExit()
	{
		isMouseOver = false;
	}
	
	float clickTime;
	Material ClickMaterial;
	Material NotClickMaterial;
	bool isMouseOver = false;
	float clickShowTime = 0.01f;
}
