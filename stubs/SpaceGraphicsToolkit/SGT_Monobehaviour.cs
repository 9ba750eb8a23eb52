// Stand-in for the Space Graphics Toolkit's base behaviour, which src/SGT_CameraFreeOrbit.cs derives
// from: only what that script uses.
using UnityEngine;

public abstract class SGT_Monobehaviour : MonoBehaviour
{
	/// <summary>The objects an editor records for undo when the behaviour's settings change.</summary>
	public abstract Object[] UndoTargets { get; }
}
