using UnityEngine;

/// <summary>
/// Shows more of the star's flare layers at higher quality levels. Planet sizes all five holders'
/// particle systems, so every one must be assigned.
/// </summary>
public class SunQuality : MonoBehaviour, IChangeQuality
{
	public GameObject ParticleHolderLarge;
	public GameObject ParticleHolderMed;
	public GameObject ParticleHolderMedFlow;
	public GameObject ParticleHolderSmall;
	public GameObject ParticleHolderSmallFlow;

	private int QualityAdjust;

	public void SetQualityAdjust(int level)
	{
		QualityAdjust = level;
	}

	public void SetQualityLevel(int level)
	{
		// Level 0 shows every layer, as the planets and ships do; from level 1 each level adds a
		// layer until 5 and 6 show them all. Any other level changes nothing.
		switch (level)
		{
			case 0:
			case 5:
			case 6:
				ParticleHolderLarge.SetActive(true);
				ParticleHolderMed.SetActive(true);
				ParticleHolderMedFlow.SetActive(true);
				ParticleHolderSmall.SetActive(true);
				ParticleHolderSmallFlow.SetActive(true);
				break;

			case 1:
				ParticleHolderLarge.SetActive(true);
				ParticleHolderMed.SetActive(false);
				ParticleHolderMedFlow.SetActive(false);
				ParticleHolderSmall.SetActive(false);
				ParticleHolderSmallFlow.SetActive(false);
				break;

			case 2:
				ParticleHolderLarge.SetActive(true);
				ParticleHolderMed.SetActive(true);
				ParticleHolderMedFlow.SetActive(false);
				ParticleHolderSmall.SetActive(false);
				ParticleHolderSmallFlow.SetActive(false);
				break;

			case 3:
				ParticleHolderLarge.SetActive(true);
				ParticleHolderMed.SetActive(true);
				ParticleHolderMedFlow.SetActive(false);
				ParticleHolderSmall.SetActive(true);
				ParticleHolderSmallFlow.SetActive(false);
				break;

			case 4:
				ParticleHolderLarge.SetActive(true);
				ParticleHolderMed.SetActive(true);
				ParticleHolderMedFlow.SetActive(true);
				ParticleHolderSmall.SetActive(true);
				ParticleHolderSmallFlow.SetActive(false);
				break;
		}
	}
}
