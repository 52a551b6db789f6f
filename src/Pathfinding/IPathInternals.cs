using UnityEngine;

namespace Pathfinding {
	/// <summary>
	/// Internal methods for the Path class.
	/// These fields/properties are internal to reduce clutter for users.
	///
	/// See: Path
	/// </summary>
	internal interface IPathInternals {
		/// <summary>
		/// Kept internal so these lifecycle members stay off the public surface of Path.
		/// </summary>
		PathHandler PathHandler { get; }

		bool Pooled { get; set; }

		void AdvanceState (PathState s);

		void OnEnterPool ();

		void Reset ();

		void ReturnPath ();

		void PrepareBase (PathHandler handler);

		void Prepare ();

		void Initialize ();

		void Cleanup ();

		void CalculateStep (long targetTick);
	}
}
