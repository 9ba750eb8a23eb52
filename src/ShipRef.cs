using UnityEngine;
using UnityGravityGE;

public class ShipRef : MonoBehaviour
{
	/// <summary>
	/// The game ship this graphic shows, set by Ship.Display for other scripts to read.
	/// </summary>
	public Ship theShip;
}
