/*
 * Exposes Unity's legacy Input axes as static properties: mouse drag is divided by the shorter
 * screen side, while movement and scroll pass through unchanged. Button pairs a rect with two
 * strings.
 */
using UnityEngine;

public struct Button{
	public Rect rect;
	public string url;
	public string skin;
	public Button(Rect rect, string url, string skin){
		this.rect = rect;
		this.url = url;
		this.skin  = skin;
	}
}
public class SGT_InputHelper
{
	public static float UniformSize
	{
		get
		{
			// On a 1920x1080 screen this is 1080, so a Mouse X of 5 gives DragX of about 0.0046.
			return Mathf.Min(Screen.width, Screen.height);
		}
	}
	
	public static float DragX
	{
		get
		{
			return Input.GetAxis("Mouse X") / UniformSize;
		}
	}
	
	public static float DragY
	{
		get
		{
			return Input.GetAxis("Mouse Y") / UniformSize;
		}
	}
	
	public static float MoveX
	{
		get
		{
			return Input.GetAxisRaw("Horizontal");
		}
	}
	
	public static float MoveY
	{
		get
		{
			return Input.GetAxisRaw("Vertical");
		}
	}
	
	public static float Zoom
	{
		get
		{
			return Input.GetAxis("Mouse ScrollWheel");
		}
	}
}
