/*
 * Every changeDuration seconds, steps a quality level through 1 to 6 in a loop and sends it to
 * each target's ShipQuality.
 */
using UnityEngine;

public class QualityTester : MonoBehaviour
{
	private int MinQuality = 1;
	private int MaxQuality = 6;
	public GameObject[] testTargets;

	private float lastChangeTime;

	public float changeDuration = 4.0f;

	private int qualityLevel;

	// Use this for initialization
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (Time.time - lastChangeTime > changeDuration)
		{
			lastChangeTime = Time.time;

			// qualityLevel starts at 0, so the first step sends 1, and 6 + 1 = 7 wraps back to 1;
			// level 0 is never sent.
			qualityLevel = qualityLevel + 1;

			if (qualityLevel > MaxQuality)
			{
				qualityLevel = MinQuality;
			}

			foreach (GameObject g in testTargets)
			{
				// Each target must carry a ShipQuality component.
				g.GetComponent<ShipQuality>().SetQualityLevel(qualityLevel);
			}
		}
	}
}
