// Stand-in for the pathfinding package's types that src/Pathfinding's interfaces name: declarations
// only, nothing in the game calls them.
namespace Pathfinding {
	public class GraphNode {
	}

	public struct Int3 {
	}

	public class Path {
	}

	public class PathHandler {
	}

	public enum PathState {
	}
}
