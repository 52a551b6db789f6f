using System;
namespace Pathfinding {
	/// <summary>
	/// Interface for navmesh based graphs.
	/// </summary>
	public interface INavmesh {
		/// <summary>Calls del with every single node in the graph</summary>
		void GetNodes(Action<GraphNode> del);
	}
}
