/*
 * Holds a zoomed-out flag and the current target sector name. ZoomOut sets the flag and clears the
 * sector; MoveToSector changes only the sector.
 */
using UnityEngine;



public class Galaxy :MonoBehaviour{

	private bool isZoomedOut = false;
	private string currentTargetSector =string.Empty;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void MoveToSector(string sectorName){
		currentTargetSector = sectorName;
	}
	
	public bool IsZoomedOut(){
		return isZoomedOut;
	}
	
	public string GetCurrentSector(){
		return currentTargetSector;
	}

	public void ZoomOut(){
		isZoomedOut = true;
		currentTargetSector = string.Empty;
	}
}
