using UnityEngine;

/// <summary>
/// One clickable line of an options board: OptionItem1-6, OptionFreeText, NextButton or PrevButton.
/// Its TextMesh shows the label that the OptionManager gives for ItemId, and a click while IsActive
/// goes to the manager, whose answer becomes the new label.
/// </summary>
public class ClickableOptionItem : MonoBehaviour {
	/// <summary>
	/// 1 to 6 for OptionItem1 to 6, -1 for NextButton, -2 for PrevButton and OptionFreeText.
	/// </summary>
	public int ItemId;
	public GameObject OptionManagerObj;
	
	/// <summary>
	/// Set by the OptionManager for each page; clicks on an inactive item are ignored.
	/// </summary>
	public bool IsActive;
	
	public bool DoMouseOver;
	public Material Mat1;
	public Material Mat2;
	
	private OptionManager optionManager;
	bool isMouseOver = false;
	
	/// <summary>
	/// The first label comes from InitialiseClick; null leaves the text as the scene set it.
	/// </summary>
	void Start () {
		optionManager = OptionManagerObj.GetComponent<OptionManager>();
		
		string startText = optionManager.InitialiseClick(ItemId);
		if (startText != null) {
			GetComponent<TextMesh>().text = startText;
		}
	}
	
	void Update () {
		// Only an item that can be clicked lights up under the pointer.
		if (DoMouseOver && IsActive && isMouseOver) {
			renderer.sharedMaterial = Mat2;
		} else if (DoMouseOver) {
			renderer.sharedMaterial = Mat1;
		}
	}
	
	void OnMouseOver () {
		isMouseOver = true;
	}
	
	void OnMouseExit () {
		isMouseOver = false;
	}
	
	/// <summary>
	/// RegisterItemClick answers null to leave the label, or the new label, where empty text
	/// clears it.
	/// </summary>
	void OnMouseDown () {
		if (IsActive) {
			string newText = optionManager.RegisterItemClick(ItemId);
			if (newText != null) {
				GetComponent<TextMesh>().text = newText;
			}
		}
	}
}
