using UnityEngine;
using UnityGravityGE;

/// <summary>
/// Sits on a human ship's crosshair: a click on it is noted as a direct click on TargetShip, to aim.
/// </summary>
public class CrosshairClicked : MonoBehaviour
{
	public Ship TargetShip;

	/// <summary>
	/// Unity calls this only if the object has a collider.
	/// </summary>
	void OnMouseDown()
	{
		InputControl.Instance.DirectClickOnShipNoted(TargetShip, Game.InputMode.Aim);
	}
}
