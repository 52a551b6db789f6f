using UnityEngine;

namespace Pathfinding {
	/// <summary>
	/// Interface for Path Modifiers which can modify the path as seen in the Pathfinding.Seeker inspector.
	/// </summary>
	public interface IPathModifier {
		/// <summary>
		/// Order decides where this modifier runs relative to the others on the same Seeker.
		/// </summary>
		int Order { get; }

		/// <summary>
		/// Called after the Seeker has calculated a path, to modify it.
		/// </summary>
		void Apply (Path p);

		/// <summary>
		/// Called before the Seeker has calculated a path.
		/// </summary>
		void PreProcess (Path p);
	}
}
