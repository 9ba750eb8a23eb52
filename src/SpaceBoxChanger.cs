/*
 * Draws eleven skybox buttons and a toggle that swaps which of two cameras renders; Start disables
 * the second camera so the first shows initially.
 */
using UnityEngine;
using System.Collections.Generic;

public class SpaceBoxChanger : MonoBehaviour {

	public List<Material> materials = new List<Material>();
	public Vector2 position;
	public GUISkin skin;
	public bool showShip = true;
	public Camera c1, c2;
	// Use this for initialization
	void Start () {
		c2.enabled = false;
	}
	
	void OnGUI () {
		GUI.skin = skin;
		GUI.depth = -100;
		
		for(int i = 1; i < 12; i++){
			// Buttons are 53 pixels apart and use GUI styles named "1" to "11"; button i picks
			// materials[i-1], so the list needs eleven entries.
			bool b = GUI.Button(new Rect(10+(53*(i-1)), (Screen.height-48)-10 , 63, 48), string.Empty, i.ToString());
			if(b){
				RenderSettings.skybox = materials[i-1];
			}
		}
		
		if(GUI.Button(new Rect(630, Screen.height-58 , 63, 47), string.Empty, showShip.ToString())){
			showShip = !showShip;
			if(showShip){
				c1.enabled = true;
				c2.enabled = false;
			}
			if(!showShip){
				c1.enabled = false;
				c2.enabled = true;
			}
		}
	}
}
