/*
 * Holds the menu's sectors and, when one is selected or unselected, shrinks or grows every other
 * sector by comparing GameObject names.
 */
using UnityEngine;

public class SectorManager : MonoBehaviour {
	
	public GameObject[] sectors;
	
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		

		
	}
	
	public void SectorSelected(string sectorName)
	{
		foreach(GameObject g in sectors)
		{
			// Sectors sharing the selected name are all skipped.
			if(g.GetComponent<SectorGui>().name!=sectorName)
			{
				g.GetComponent<SectorGui>().Shrink();
			}
		}
	}
	
	public void SectorUnSelected(string sectorName)
	{
		foreach(GameObject g in sectors)
		{
			if(g.GetComponent<SectorGui>().name!=sectorName)
			{
				g.GetComponent<SectorGui>().GrowBack();
			}
		}
	}
}
