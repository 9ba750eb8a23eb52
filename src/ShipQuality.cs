/*
 * Switches a ship model between quality levels 0 to 6 by enabling child objects and swapping their
 * materials. OldMode picks one of two paths. The new path first hides every part group through
 * ClearAll, then shows one ship group and one mammoth group, giving them that level's entry from
 * ShipMats and MammothMats. The old path toggles a fixed set of named objects and assigns one of a
 * few tier materials. For levels 0 to 6, both paths finish by calling RefreshFlashMaterials on the
 * Ship's FlashColour component.
 */
using UnityEngine;

public class ShipQuality : MonoBehaviour, IChangeQuality
{
	/// <summary>
	/// Both arrays are indexed directly by the level in the new path. Each therefore needs seven
	/// entries for level 6 to work.
	/// </summary>
	public Material[] ShipMats;
	public Material[] MammothMats;

	/// <summary>
	/// Groups of ship parts for the new path; only the group chosen for the current level is left
	/// active. Groups and levels don't map one to one: levels 0 and 3 both show group 3.
	/// </summary>
	public GameObject[] ShipParts1;
	public GameObject[] ShipParts2;
	public GameObject[] ShipParts3;
	public GameObject[] ShipParts4;
	public GameObject[] ShipParts5;
	public GameObject[] ShipParts6;

	/// <summary>
	/// Groups of mammoth parts for the new path, chosen by level like the ship groups. Levels 5 and
	/// 6 both show group 6.
	/// </summary>
	public GameObject[] MammothParts1;
	public GameObject[] MammothParts2;
	public GameObject[] MammothParts3;
	public GameObject[] MammothParts4;
	public GameObject[] MammothParts5;
	public GameObject[] MammothParts6;

	// Assets
	public Material BasicMat;
	/// <summary>
	/// In the old path, the controllers and saucer pieces get BasicMat at levels 0 to 2 and MedMat
	/// at levels 3 to 6.
	/// </summary>
	public Material MedMat;
	public Material AdvMat;
	/// <summary>
	/// In the old path, the mammoth gets Basic at levels 0 to 2, Med at 3, Adv at 4 and 5, and
	/// Super at 6. Each is applied only when non-null, so a missing material leaves the previous
	/// one in place.
	/// </summary>
	public Material MammothBasicMat;
	public Material MammothMedMat;
	public Material MammothAdvMat;
	public Material MammothSuperMat;

	/// <summary>
	/// These objects are used only by the old path. Each may be null and is then skipped, except
	/// Ship, whose FlashColour is fetched at every level in both paths.
	/// </summary>
	public GameObject ControllerRight;
	public GameObject ControllerLeft;
	public GameObject Mammoth;
	public GameObject SaucerBottom;
	public GameObject SaucerTop;
	public GameObject SaucerMain;
	public GameObject SaucerRing;
	public GameObject Ship;

	// For reference if needed
	public string Name = "None";
	/// <summary>
	/// True sends SetQualityLevel down the path based on named objects; false uses the part groups
	/// and material arrays.
	/// </summary>
	public bool OldMode = true;
	
	private int QualityAdjust;

	// Use this for initialization
	void Start ()
	{
	}
	
	public void SetQualityAdjust(int level)
	{
		QualityAdjust = level;
	}

	/// <summary>
	/// The new path accepts only 0 to 6 and throws otherwise. The old path silently ignores other
	/// values, leaving objects and materials as they were.
	/// </summary>
	public void SetQualityLevel(int level)
	{
		if (!OldMode)
		{
			// Hides parts left on by the previous level. Without this, going from level 6 to level
			// 1 would leave group 6 visible alongside group 1.
			ClearAll();

			GameObject[] usedShipParts = null;
			GameObject[] usedMammothParts = null;

			// The groups come from this switch, but the materials come from the level itself. For
			// example, level 0 shows groups 3 with ShipMats[0] and MammothMats[0].
			switch (level)
			{
				case 0:
					usedShipParts = ShipParts3;
					usedMammothParts = MammothParts3;
					break;
				case 1:
					usedShipParts = ShipParts1;
					usedMammothParts = MammothParts1;
					break;
				case 2:
					usedShipParts = ShipParts2;
					usedMammothParts = MammothParts2;
					break;
				case 3:
					usedShipParts = ShipParts3;
					usedMammothParts = MammothParts3;
					break;
				case 4:
					usedShipParts = ShipParts4;
					usedMammothParts = MammothParts4;
					break;
				case 5:
					usedShipParts = ShipParts5;
					usedMammothParts = MammothParts6;
					break;
				case 6:
					usedShipParts = ShipParts6;
					usedMammothParts = MammothParts6;
					break;
				default:
					// By the time this throws, ClearAll has already hidden every group.
					throw new UnityException("Unknown graphics level: " + level);
			}

			foreach (GameObject g in usedShipParts)
			{
				g.SetActive(true);
				// Setting sharedMaterial points the renderer at the asset itself rather than at a
				// per-renderer copy.
				g.renderer.sharedMaterial = ShipMats[level];
			}

			foreach (GameObject g in usedMammothParts)
			{
				g.SetActive(true);
				g.renderer.sharedMaterial = MammothMats[level];
			}

			Ship.GetComponent<FlashColour>().RefreshFlashMaterials();
		}
		else
		{
			// No default case here, so an out-of-range level changes nothing and skips the
			// FlashColour refresh.
			switch (level)
			{
				case 0:
					if (ControllerRight != null) ControllerRight.SetActive(true);
					if (ControllerLeft != null) ControllerLeft.SetActive(true);
					if (SaucerBottom != null) SaucerBottom.SetActive(true);
					if (SaucerMain != null) SaucerMain.SetActive(true);
					if (SaucerTop != null) SaucerTop.SetActive(true);
					if (SaucerRing != null) SaucerRing.SetActive(true);
					if (Mammoth != null) Mammoth.SetActive(true);

					if (Mammoth != null && MammothBasicMat != null) Mammoth.renderer.material = MammothBasicMat;
					if (ControllerRight != null) ControllerRight.renderer.material = BasicMat;
					if (ControllerLeft != null) ControllerLeft.renderer.material = BasicMat;
					if (SaucerBottom != null) SaucerBottom.renderer.material = BasicMat;
					if (SaucerMain != null) SaucerMain.renderer.material = BasicMat;
					if (SaucerTop != null) SaucerTop.renderer.material = BasicMat;
					if (SaucerRing != null) SaucerRing.renderer.material = BasicMat;
					Ship.GetComponent<FlashColour>().RefreshFlashMaterials();
					break;

				case 1:
					// Level 1 is the only old-path level that hides anything: both controllers and
					// the saucer bottom.
					if (ControllerRight != null) ControllerRight.SetActive(false);
					if (ControllerLeft != null) ControllerLeft.SetActive(false);
					if (SaucerBottom != null) SaucerBottom.SetActive(false);
					if (SaucerMain != null) SaucerMain.SetActive(true);
					if (SaucerTop != null) SaucerTop.SetActive(true);
					if (SaucerRing != null) SaucerRing.SetActive(true);
					if (Mammoth != null) Mammoth.SetActive(true);

					if (Mammoth != null && MammothBasicMat != null) Mammoth.renderer.material = MammothBasicMat;
					if (ControllerRight != null) ControllerRight.renderer.material = BasicMat;
					if (ControllerLeft != null) ControllerLeft.renderer.material = BasicMat;
					if (SaucerBottom != null) SaucerBottom.renderer.material = BasicMat;
					if (SaucerMain != null) SaucerMain.renderer.material = BasicMat;
					if (SaucerTop != null) SaucerTop.renderer.material = BasicMat;
					if (SaucerRing != null) SaucerRing.renderer.material = BasicMat;
					Ship.GetComponent<FlashColour>().RefreshFlashMaterials();
					break;

				case 2:
					if (ControllerRight != null) ControllerRight.SetActive(true);
					if (ControllerLeft != null) ControllerLeft.SetActive(true);
					if (SaucerBottom != null) SaucerBottom.SetActive(true);
					if (SaucerMain != null) SaucerMain.SetActive(true);
					if (SaucerTop != null) SaucerTop.SetActive(true);
					if (SaucerRing != null) SaucerRing.SetActive(true);
					if (Mammoth != null) Mammoth.SetActive(true);

					if (Mammoth != null && MammothBasicMat != null) Mammoth.renderer.material = MammothBasicMat;
					if (ControllerRight != null) ControllerRight.renderer.material = BasicMat;
					if (ControllerLeft != null) ControllerLeft.renderer.material = BasicMat;
					if (SaucerBottom != null) SaucerBottom.renderer.material = BasicMat;
					if (SaucerMain != null) SaucerMain.renderer.material = BasicMat;
					if (SaucerTop != null) SaucerTop.renderer.material = BasicMat;
					if (SaucerRing != null) SaucerRing.renderer.material = BasicMat;
					Ship.GetComponent<FlashColour>().RefreshFlashMaterials();
					break;

				case 3:
					if (ControllerRight != null) ControllerRight.SetActive(true);
					if (ControllerLeft != null) ControllerLeft.SetActive(true);
					if (SaucerBottom != null) SaucerBottom.SetActive(true);
					if (SaucerMain != null) SaucerMain.SetActive(true);
					if (SaucerTop != null) SaucerTop.SetActive(true);
					if (SaucerRing != null) SaucerRing.SetActive(true);
					if (Mammoth != null) Mammoth.SetActive(true);

					// Level 3 is the first old-path level to move from the basic materials to the
					// medium ones.
					if (Mammoth != null && MammothMedMat != null) Mammoth.renderer.material = MammothMedMat;
					if (ControllerRight != null) ControllerRight.renderer.material = MedMat;
					if (ControllerLeft != null) ControllerLeft.renderer.material = MedMat;
					if (SaucerBottom != null) SaucerBottom.renderer.material = MedMat;
					if (SaucerMain != null) SaucerMain.renderer.material = MedMat;
					if (SaucerTop != null) SaucerTop.renderer.material = MedMat;
					if (SaucerRing != null) SaucerRing.renderer.material = MedMat;
					Ship.GetComponent<FlashColour>().RefreshFlashMaterials();
					break;

				case 4:
					if (ControllerRight != null) ControllerRight.SetActive(true);
					if (ControllerLeft != null) ControllerLeft.SetActive(true);
					if (SaucerBottom != null) SaucerBottom.SetActive(true);
					if (SaucerMain != null) SaucerMain.SetActive(true);
					if (SaucerTop != null) SaucerTop.SetActive(true);
					if (SaucerRing != null) SaucerRing.SetActive(true);
					if (Mammoth != null) Mammoth.SetActive(true);

					// This assignment must come before the next line. Reading renderer.material
					// returns this renderer's own copy of the material now in place, so the fur
					// length lands on that copy and not on the shared asset.
					if (Mammoth != null && MammothAdvMat != null) Mammoth.renderer.material = MammothAdvMat;
					// Fur length grows with the ship's scale: a scale of (1,1,1) has magnitude of
					// about 1.73, which gives a fur length of about 0.087.
					if (Mammoth != null) Mammoth.renderer.material.SetFloat("_FurLength", Ship.transform.localScale.magnitude * 0.05f);
					if (ControllerRight != null) ControllerRight.renderer.material = MedMat;
					if (ControllerLeft != null) ControllerLeft.renderer.material = MedMat;
					if (SaucerBottom != null) SaucerBottom.renderer.material = MedMat;
					if (SaucerMain != null) SaucerMain.renderer.material = MedMat;
					if (SaucerTop != null) SaucerTop.renderer.material = MedMat;
					if (SaucerRing != null) SaucerRing.renderer.material = MedMat;
					Ship.GetComponent<FlashColour>().RefreshFlashMaterials();
					break;

				case 5:
					if (ControllerRight != null) ControllerRight.SetActive(true);
					if (ControllerLeft != null) ControllerLeft.SetActive(true);
					if (SaucerBottom != null) SaucerBottom.SetActive(true);
					if (SaucerMain != null) SaucerMain.SetActive(true);
					if (SaucerTop != null) SaucerTop.SetActive(true);
					if (SaucerRing != null) SaucerRing.SetActive(true);
					if (Mammoth != null) Mammoth.SetActive(true);

					// Same materials as level 4, but _FurLength is not set, so the mammoth keeps
					// whatever value the assigned material carries.
					if (Mammoth != null && MammothAdvMat != null) Mammoth.renderer.material = MammothAdvMat;
					if (ControllerRight != null) ControllerRight.renderer.material = MedMat;
					if (ControllerLeft != null) ControllerLeft.renderer.material = MedMat;
					if (SaucerBottom != null) SaucerBottom.renderer.material = MedMat;
					if (SaucerMain != null) SaucerMain.renderer.material = MedMat;
					if (SaucerTop != null) SaucerTop.renderer.material = MedMat;
					if (SaucerRing != null) SaucerRing.renderer.material = MedMat;
					Ship.GetComponent<FlashColour>().RefreshFlashMaterials();
					break;

				case 6:
					if (ControllerRight != null) ControllerRight.SetActive(true);
					if (ControllerLeft != null) ControllerLeft.SetActive(true);
					if (SaucerBottom != null) SaucerBottom.SetActive(true);
					if (SaucerMain != null) SaucerMain.SetActive(true);
					if (SaucerTop != null) SaucerTop.SetActive(true);
					if (SaucerRing != null) SaucerRing.SetActive(true);
					if (Mammoth != null) Mammoth.SetActive(true);

					// Level 6 differs from level 5 only in the mammoth's material.
					if (Mammoth != null && MammothSuperMat != null) Mammoth.renderer.material = MammothSuperMat;
					if (ControllerRight != null) ControllerRight.renderer.material = MedMat;
					if (ControllerLeft != null) ControllerLeft.renderer.material = MedMat;
					if (SaucerBottom != null) SaucerBottom.renderer.material = MedMat;
					if (SaucerMain != null) SaucerMain.renderer.material = MedMat;
					if (SaucerTop != null) SaucerTop.renderer.material = MedMat;
					if (SaucerRing != null) SaucerRing.renderer.material = MedMat;
					Ship.GetComponent<FlashColour>().RefreshFlashMaterials();
					break;
			}
		}
	}



	/// <summary>
	/// Deactivates every part in all twelve groups. Each array must be assigned, though an empty
	/// array is fine.
	/// </summary>
	private void ClearAll()
	{
		foreach (GameObject g in ShipParts1)
		{
			g.SetActive(false);
		}

		foreach (GameObject g in ShipParts2)
		{
			g.SetActive(false);
		}

		foreach (GameObject g in ShipParts3)
		{
			g.SetActive(false);
		}

		foreach (GameObject g in ShipParts4)
		{
			g.SetActive(false);
		}

		foreach (GameObject g in ShipParts5)
		{
			g.SetActive(false);
		}

		foreach (GameObject g in ShipParts6)
		{
			g.SetActive(false);
		}

		foreach (GameObject g in MammothParts1)
		{
			g.SetActive(false);
		}

		foreach (GameObject g in MammothParts2)
		{
			g.SetActive(false);
		}

		foreach (GameObject g in MammothParts3)
		{
			g.SetActive(false);
		}

		foreach (GameObject g in MammothParts4)
		{
			g.SetActive(false);
		}

		foreach (GameObject g in MammothParts5)
		{
			g.SetActive(false);
		}

		foreach (GameObject g in MammothParts6)
		{
			g.SetActive(false);
		}
	}
}
