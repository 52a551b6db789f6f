/*
 * Graph debug views: areas, G, H, F, penalty, connections, tags.
 */
namespace Pathfinding {
	public enum GraphDebugMode {
		Areas,
		G,
		H,
		F,
		Penalty,
		Connections,
		Tags
	}
}
