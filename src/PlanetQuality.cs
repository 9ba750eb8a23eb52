/*
 * Turns a planet's optional layers (clouds, ring, atmosphere, night glow) on or off and picks one
 * of three surface materials, based on a quality level from 0 to 6. Everything happens in one call
 * to SetQualityLevel, which rewrites the whole state for the level, so calls can come in any
 * order. SetQualityAdjust only stores a value.
 */
using UnityEngine;

public class PlanetQuality : MonoBehaviour, IChangeQuality
{
	/// <summary>
	/// Must be assigned. Every level enables it and sets its material with no null check around
	/// that material assignment.
	/// </summary>
	public GameObject Surface;
	
	/// <summary>
	/// BasicMat is used for levels 0 to 2, MedMat for levels 3 and 4, and AdvMat for levels 5 and
	/// 6.
	/// </summary>
	public Material BasicMat;
	public Material MedMat;
	public Material AdvMat;
	
	/// <summary>
	/// Each of these layers is optional; a null one is simply skipped at every level.
	/// </summary>
	public GameObject Clouds;
	public GameObject Ring;
	public GameObject Atmosphere;
	public GameObject NightGlow;
	
	public string Name = "None"; // For reference if needed

	private int QualityAdjust;

	// Use this for initialization
	void Start ()
	{
	}

	public void SetQualityAdjust(int level)
	{
		QualityAdjust = level;
	}

	public void SetQualityLevel(int level)
	{
		// Levels outside 0 to 6 match no case, so nothing changes. Levels 0, 5 and 6 turn every
		// layer on. Levels 1 and 2 keep only the surface. Level 3 adds the ring, and level 4 adds
		// the atmosphere and night glow on top of the ring.
		switch (level)
		{
			case 0: // High
				if (Surface != null) Surface.SetActive(true);
				if (Clouds != null) Clouds.SetActive(true);
				if (Ring != null) Ring.SetActive(true);
				if (Atmosphere != null) Atmosphere.SetActive(true);
				if (NightGlow != null) NightGlow.SetActive(true);
				// Level 0 enables every layer but still uses the basic surface material, as levels
				// 1 and 2 do.
				Surface.renderer.material = BasicMat;
				break;

			case 1: // Low
				if (Surface != null) Surface.SetActive(true);
				if (Clouds != null) Clouds.SetActive(false);
				if (Ring != null) Ring.SetActive(false);
				if (Atmosphere != null) Atmosphere.SetActive(false);
				if (NightGlow != null) NightGlow.SetActive(false);
				Surface.renderer.material = BasicMat;
				break;

			case 2: // Basic
				if (Surface != null) Surface.SetActive(true);
				if (Clouds != null) Clouds.SetActive(false);
				if (Ring != null) Ring.SetActive(false);
				if (Atmosphere != null) Atmosphere.SetActive(false);
				if (NightGlow != null) NightGlow.SetActive(false);
				Surface.renderer.material = BasicMat;
				break;

			case 3: // Medium
				if (Surface != null) Surface.SetActive(true);
				if (Clouds != null) Clouds.SetActive(false);
				if (Ring != null) Ring.SetActive(true);
				if (Atmosphere != null) Atmosphere.SetActive(false);
				if (NightGlow != null) NightGlow.SetActive(false);
				Surface.renderer.material = MedMat;
				break;

			case 4: // High
				if (Surface != null) Surface.SetActive(true);
				if (Clouds != null) Clouds.SetActive(false);
				if (Ring != null) Ring.SetActive(true);
				if (Atmosphere != null) Atmosphere.SetActive(true);
				if (NightGlow != null) NightGlow.SetActive(true);
				Surface.renderer.material = MedMat;
				break;

			case 5: // Advanced
				if (Surface != null) Surface.SetActive(true);
				if (Clouds != null) Clouds.SetActive(true);
				if (Ring != null) Ring.SetActive(true);
				if (Atmosphere != null) Atmosphere.SetActive(true);
				if (NightGlow != null) NightGlow.SetActive(true);
				Surface.renderer.material = AdvMat;
				break;

			case 6: // Mega
				if (Surface != null) Surface.SetActive(true);
				if (Clouds != null) Clouds.SetActive(true);
				if (Ring != null) Ring.SetActive(true);
				if (Atmosphere != null) Atmosphere.SetActive(true);
				if (NightGlow != null) NightGlow.SetActive(true);
				Surface.renderer.material = AdvMat;
				break;
		}
	}
}
