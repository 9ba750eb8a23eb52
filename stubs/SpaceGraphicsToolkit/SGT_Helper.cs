// Stand-in for the Space Graphics Toolkit's helper class: the two members that
// src/SGT_CameraFreeOrbit.cs calls.
using UnityEngine;

public static class SGT_Helper
{
	/// <summary>The frame's time step, zero while the game is not playing.</summary>
	public static float DeltaTime
	{
		get { return Application.isPlaying ? Time.deltaTime : 0.0f; }
	}

	public static bool Approximately(Quaternion a, Quaternion b)
	{
		return Mathf.Approximately(a.x, b.x) && Mathf.Approximately(a.y, b.y) &&
		       Mathf.Approximately(a.z, b.z) && Mathf.Approximately(a.w, b.w);
	}
}
