using UnityEngine;
using UnityGravityGE;

/// <summary>
/// Sits on a ship graphic or its beam: notes a click on it as a direct click on TargetShip, to aim,
/// and keeps whether the pointer is over it.
/// </summary>
public class ClickToSelect : MonoBehaviour
{
	public Ship TargetShip;
	public bool IsMouseOver = false;

	/// <summary>
	/// Unity calls these only if the object has a collider.
	/// </summary>
	void OnMouseOver()
	{
		IsMouseOver = true;
	}

	void OnMouseExit()
	{
		IsMouseOver = false;
	}

	/// <summary>
	/// InputControl.Update decides later in the frame whether the click selects the ship.
	/// </summary>
	void OnMouseDown()
	{
		InputControl.Instance.DirectClickOnShipNoted(TargetShip, Game.InputMode.Aim);
	}
}
