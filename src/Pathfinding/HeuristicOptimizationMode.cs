namespace Pathfinding {
	/// <summary>Heuristic optimization mode</summary>
	public enum HeuristicOptimizationMode {
		/// <summary>No optimization</summary>
		None = 0,
		/// <summary>
		/// Random Optimization.
		/// The heuristic will pick a few random nodes and check their real distances to the target.
		/// Will pick the highest one and multiply to get an "adminissable" heuristic.
		/// </summary>
		Random = 1,
		/// <summary>
		/// Random Optimization with spreaded out nodes.
		/// Optimization as described above, but also tries to use nodes which are spreaded out in space
		/// some distance away from eachother to get better estimates of a possible upper bound on the
		/// distance between any two nodes in the graph
		/// </summary>
		RandomSpreadOut = 2,
		/// <summary>
		/// Custom nodes optimization.
		/// Optimization as described above but with a custom array of target nodes to use in the optimization
		/// </summary>
		Custom = 3
	}
}
