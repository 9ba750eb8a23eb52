/*
 * The back or start button of a sector screen. Hover and recent clicks show Mat2, otherwise Mat1,
 * and a click calls BackClicked or StartClicked on the parent SectorGui, according to IsBack.
 */
using UnityEngine;

public class SectorBackOrStartGui : MonoBehaviour {
	public Material Mat1;
	public Material Mat2;
	public GameObject ParentSector;
	private float clickTime;

	public bool IsBack;
	public float ClickShowTime = 0.01f;
	bool isMouseOver = false;

	public bool DoMouseOver = true;
  
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		if (DoMouseOver && Time.time - clickTime < ClickShowTime){
			gameObject.renderer.sharedMaterial = Mat2;
		}else if (DoMouseOver && isMouseOver ){
			gameObject.renderer.sharedMaterial = Mat2;
		} else if (DoMouseOver && !isMouseOver ){
			gameObject.renderer.sharedMaterial = Mat1;
		}
    }
	
	private void DoClick(){
		clickTime = Time.time;
		if (IsBack){
			ParentSector.GetComponent<SectorGui>().BackClicked();
		} else {
			ParentSector.GetComponent<SectorGui>().StartClicked();
		}
	}
	
	public void ClearHighlight(){
		// Zeroing clickTime ends the click flash once play has run past ClickShowTime, so with
		// DoMouseOver on, the next Update shows Mat1 unless hover is reported again.
		clickTime = 0;
		isMouseOver = false;
	}

	void OnMouseOver(){
		isMouseOver = true;
	}
	
	void OnMouseExit(){
		isMouseOver = false;
	}
	
	void OnMouseDown(){
		DoClick();
	}
}
