using CylaTro;

namespace UnityGravityGE {
	/// <summary>
	/// Holds what the whole application shares: the one set of game options, kept across scene
	/// loads, and the licence check.
	/// </summary>
	public static class AppManager {
		/// <summary>
		/// The player's options, made once for the run. Nothing saves them.
		/// </summary>
		public static GameOptions GameOptions = new GameOptions();

		/// <summary>
		/// No licence is held by this program, so the check always fails and the game runs in demo
		/// mode.
		/// </summary>
		public static bool IsValidLicense() {
			return false;
		}
	}
}
