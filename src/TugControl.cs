using UnityEngine;

/// <summary>
/// The menu's tug picker. It shows one of Tugs at a time, and the next and previous buttons step
/// through them, wrapping at either end.
/// </summary>
public class TugControl : MonoBehaviour {
	public GameObject[] Tugs;
	
	private int currentTug = 0;
	
	void Start () {
		ShowCurrentTug();
	}
	
	public void MoveTugNext() {
		currentTug++;
		if (currentTug >= Tugs.Length) {
			currentTug = 0;
		}
		ShowCurrentTug();
	}
	
	public void MoveTugPrev() {
		currentTug--;
		if (currentTug < 0) {
			currentTug = Tugs.Length - 1;
		}
		ShowCurrentTug();
	}
	
	void ShowCurrentTug() {
		for (int i = 0; i < Tugs.Length; i++) {
			Tugs[i].SetActive(i == currentTug);
		}
	}
}
