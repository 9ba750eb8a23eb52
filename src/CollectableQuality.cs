using UnityEngine;

/// <summary>
/// Shows or hides a collectable's optional parts by quality level. Either part may be left
/// unassigned.
/// </summary>
public class CollectableQuality : MonoBehaviour, IChangeQuality
{
	public GameObject Glow;
	public GameObject Particles;

	private int QualityAdjust;

	public void SetQualityAdjust(int level)
	{
		QualityAdjust = level;
	}

	public void SetQualityLevel(int level)
	{
		// Level 0 shows both parts, as the planets do; levels 1 and 2 show neither, 3 and 4 the
		// glow, and 5 and 6 both. Any other level changes nothing.
		switch (level)
		{
			case 0:
			case 5:
			case 6:
				if (Glow != null) Glow.SetActive(true);
				if (Particles != null) Particles.SetActive(true);
				break;

			case 1:
			case 2:
				if (Glow != null) Glow.SetActive(false);
				if (Particles != null) Particles.SetActive(false);
				break;

			case 3:
			case 4:
				if (Glow != null) Glow.SetActive(true);
				if (Particles != null) Particles.SetActive(false);
				break;
		}
	}
}
