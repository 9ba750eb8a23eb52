/*
 * Shows one level's hex tile, score text, up to three paw markers and its decorations from the
 * campaign score, and highlights the tile on hover, click and selection. UpdateScore loads the
 * score and sets what is shown. Update picks the tile material each frame, and clicks are reported
 * to the parent SectorGui.
 */
using UnityEngine;




public class LevelGui : MonoBehaviour {

	public string LevelName;

	public Material Mat1;
	public Material Mat2;
	public Material Mat3;

	public GameObject Sector;
	public GameObject Hex;
	public GameObject Score;
	public GameObject Paw1;
	public GameObject Paw2;
	public GameObject Paw3;

	public GameObject[] Decorations;

	private float clickTime;
	private bool IsSelected = false;
	private float ClickShowTime = 0.4f;
	private bool isMouseOver = false;

	public bool DoMouseOver = true;
	 

	CylaTro.Campaign.Score scoreValue= new CylaTro.Campaign.Score();
	
	// Use this for initialization
	void Start () {
		if (Score == null || Hex == null || Sector == null ||
			Paw1 == null ||Paw2 ==null || Paw3 == null){
			throw  new UnassignedReferenceException("LevelGui is missing critical references");
		}
	}
	
	// Update is called once per frame
	void Update () {
	
		// An inactive object gets no more Update calls, so it stays hidden until something else
		// reactivates it.
		if (!scoreValue.IsVisible){
			gameObject.SetActive(false);
			return;
		}

		// Priority is: selected, then within 0.4 s of a click, then hover, then the resting
		// material by completion. Selection highlights the tile even when DoMouseOver is off.
		if (IsSelected){
			Hex.renderer.sharedMaterial = Mat3;
		}else if (DoMouseOver && Time.time - clickTime < ClickShowTime){
			Hex.renderer.sharedMaterial = Mat3;
		}else if (DoMouseOver && isMouseOver){
			Hex.renderer.sharedMaterial = Mat3;
		}else if (DoMouseOver && !isMouseOver ){
			if (scoreValue.IsComplete){
				// Complete levels use Mat2 and unfinished ones Mat1, here as in UpdateScore.
				Hex.renderer.material = Mat2;
			} else {
				Hex.renderer.material = Mat1;
			}

    	}

	}
	
	private void DoClick(){
		clickTime = Time.time;
		IsSelected = true;
		Sector.GetComponent<SectorGui>().SetSelectedLevel(LevelName);
	}
	
	public void DeSelect(){
		IsSelected = false;
			// This is always Mat1, even for a complete level; with DoMouseOver on, Update brings
			// back Mat2 on the next frame that reaches the resting branch.
			Hex.renderer.sharedMaterial = Mat1;
	}

	public void UpdateScore(){
		scoreValue = CylaTro.Campaign.Current().GetScoreForLevel( LevelName);
	
		if (scoreValue.IsVisible){
			Hex.SetActive(true);
			if (scoreValue.IsComplete){
				Hex.renderer.material = Mat2;
			}else{
				Hex.renderer.material = Mat1;
			}
			Score.SetActive(true);
			// A score of 0 or less shows blank text.
			if (scoreValue.Number >0){
				Score.GetComponent<TextMesh>().text= scoreValue.Number.ToString();
			} else {
				Score.GetComponent<TextMesh>().text= string.Empty;
			}
			
			// Paws switch on cumulatively: 2 paws shows Paw1 and Paw2 and hides Paw3.
			if (scoreValue.Paws >=1){
				Paw1.SetActive(true);
			} else {
				Paw1.SetActive(false);
			}
			if (scoreValue.Paws >=2){
				Paw2.SetActive(true);
			} else {
				Paw2.SetActive(false);
			}
			if (scoreValue.Paws >=3){
				Paw3.SetActive(true);
			} else {
				Paw3.SetActive(false);
			}
			foreach(GameObject decoration in Decorations){
				decoration.SetActive(true);
			}
		}else{
			Hex.SetActive(false);
			Score.SetActive(false);
			Paw1.SetActive(false);
			Paw2.SetActive(false);
			Paw3.SetActive(false);
			foreach(GameObject decoration in Decorations){
				decoration.SetActive(false);
			}
			
		}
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
