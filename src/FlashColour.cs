using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Tints the materials of this object and its children: red for a timed damage flash, yellow for a
/// highlight held until cancelled. The damage flash wins while it runs. Each material's own colour
/// comes back when neither is on.
/// </summary>
public class FlashColour : MonoBehaviour
{
	private Color flashColour = Color.red;
	private Color holdColour = Color.yellow;

	private List<Material> flashMaterials = new List<Material>();
	private List<Color> baseColours = new List<Color>();

	private float flashEndTime = 0;
	private bool isHolding = false;
	private bool isTinted = false;

	// Use this for initialization
	void Start ()
	{
		RefreshFlashMaterials();
	}

	// Update is called once per frame
	void Update ()
	{
		if (Time.time < flashEndTime)
		{
			SetTint(flashColour);
		}
		else if (isHolding)
		{
			SetTint(holdColour);
		}
		else if (isTinted)
		{
			RestoreColours();
		}
	}

	/// <summary>
	/// Flashes for the given number of seconds from now; zero or less gives no flash.
	/// </summary>
	public void FlashMaterial(float seconds)
	{
		flashEndTime = Time.time + seconds;
	}

	/// <summary>
	/// Holds the highlight until CancelFlash. Called every frame while wanted.
	/// </summary>
	public void HoldFlash()
	{
		isHolding = true;
	}

	/// <summary>
	/// Ends the held highlight only; a running damage flash plays on to its end.
	/// </summary>
	public void CancelFlash()
	{
		isHolding = false;
	}

	/// <summary>
	/// Takes the renderers' current materials and their colours as the ones to tint and restore, after
	/// another script has swapped materials or shown or hidden parts. Materials still held are put
	/// back to their own colours first, so a tint is not read as a base colour; Update tints the new
	/// set again if a flash or hold is on.
	/// </summary>
	public void RefreshFlashMaterials()
	{
		if (isTinted)
		{
			RestoreColours();
		}

		flashMaterials.Clear();
		baseColours.Clear();
		foreach (Renderer r in GetComponentsInChildren<Renderer>())
		{
			foreach (Material m in r.materials)
			{
				flashMaterials.Add(m);
				baseColours.Add(m.color);
			}
		}
	}

	/// <summary>
	/// Each material keeps its own alpha, so see-through beams stay see-through.
	/// </summary>
	private void SetTint(Color tint)
	{
		for (int i = 0; i < flashMaterials.Count; i++)
		{
			flashMaterials[i].color = new Color(tint.r, tint.g, tint.b, baseColours[i].a);
		}
		isTinted = true;
	}

	private void RestoreColours()
	{
		for (int i = 0; i < flashMaterials.Count; i++)
		{
			flashMaterials[i].color = baseColours[i];
		}
		isTinted = false;
	}
}
