using UnityEngine;
using UnityGravityGE;

/// <summary>
/// Sits on a human ship's move arrow: a click on it is noted as a direct click on TargetShip, to
/// move. InputControl takes the move mode only when the game's ships can move.
/// </summary>
public class MoveArrowClicked : MonoBehaviour
{
	public Ship TargetShip;

	/// <summary>
	/// Unity calls this only if the object has a collider.
	/// </summary>
	void OnMouseDown()
	{
		InputControl.Instance.DirectClickOnShipNoted(TargetShip, Game.InputMode.Move);
	}
}
