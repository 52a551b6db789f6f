namespace Pathfinding {
	/// <summary>Determines how the heuristic for the A* pathfinder works</summary>
	public enum Heuristic {
		/// <summary>Manhattan distance to the target node</summary>
		Manhattan = 0,
		/// <summary>Diagonal distance to the target node</summary>
		DiagonalManhattan = 1,
		/// <summary>Euclidean distance to the target node</summary>
		Euclidean = 2,
		/// <summary>Use no heuristic (value = 0)</summary>
		None = 3
	}
}
