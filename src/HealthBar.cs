/*
 * Shows health as one of several prefabs chosen by the clamped health value, spawning a new
 * instance only when the choice changes; the other methods act on that instance, and Update turns
 * it toward the main camera.
 */
using UnityEngine;

public class HealthBar : MonoBehaviour {
	public Object[] healthBars;
	private GameObject currentHealthBar;
	float health = 1f;
	/// <summary>
	/// -1 matches no index, so the first SetHealth, and the first after Clear, always creates a bar.
	/// </summary>
	int currentHealthIndex = -1;

	public void SetHealth(float newHealth) {
		health = Mathf.Clamp01(newHealth);
		UpdateDisplay();
	}

	public void SetActive(bool state) {
		if (currentHealthBar != null) currentHealthBar.SetActive(state);
	}

	public void UpdatePosition(Vector3 pos) {
		if (currentHealthBar != null) currentHealthBar.transform.position = pos;
	}

	public void UpdateScale(float scale) {
		if (currentHealthBar != null) currentHealthBar.transform.localScale = Vector3.one * scale;
	}

	void UpdateDisplay() {
		// With four prefabs, health 0.3 gives (int)2.8 = 2 and health 0 gives 4, clamped below to
		// 3, so prefabs run from full to empty.
		int index = (int)((1 - health)*healthBars.Length);
		if (index < 0) index = 0;
		if (index > healthBars.Length - 1) index = healthBars.Length - 1;
		if (index != currentHealthIndex) {
			if (currentHealthBar != null) Destroy (currentHealthBar);
			currentHealthIndex = index;
			// The instance is not parented, so it moves only through UpdatePosition.
			currentHealthBar = (GameObject)Instantiate(healthBars[currentHealthIndex], transform.position, transform.rotation);
		}
	}
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (currentHealthBar != null) {
			currentHealthBar.transform.LookAt(Camera.main.transform.position, Vector3.forward);
		}
	}

	public void Clear() {
		if (currentHealthBar != null) Destroy (currentHealthBar);
		currentHealthIndex = -1;
	}
}
