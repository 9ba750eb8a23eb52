/*
 * Scrolls a texture offset on one material over time.
 */
using UnityEngine;

public class AnimatedUVs : MonoBehaviour {

	public Vector2 uvAnimationRate = new Vector2( 1.0f, 0.0f );
	public string textureName= "_MainTex";
	public int materialIndex=0;
	
	Vector2 uvOffset = Vector2.zero;
	
	void LateUpdate() 
	{
		// The offset keeps growing while the renderer is hidden.
		uvOffset += ( uvAnimationRate * Time.deltaTime );
		if(renderer.enabled)
		{
			renderer.materials[ materialIndex ].SetTextureOffset( textureName, uvOffset );
		}
	}
	
}
