namespace Pathfinding {
	/// <summary>
	/// Holds a navmesh.
	/// See: <see cref="Pathfinding.INavmesh"/>
	/// </summary>
	public interface INavmeshHolder {
		/// <summary>
		/// The coordinate of a vertex.
		/// This is equivalent to doing
		/// <code> (Vector3)graph.vertices[i] </code>
		/// </summary>
		Int3 GetVertex(int i);

		/// <summary>
		/// The coordinate of a vertex in graph space.
		/// This is equivalent to doing
		/// <code> (Vector3)graph.vertices[i] </code>
		/// </summary>
		Int3 GetVertexInGraphSpace(int i);

		/// <summary>
		/// Index into the vertices array used by a TriangleMeshNode.
		/// </summary>
		int GetVertexArrayIndex(int index);

		/// <summary>
		/// Gets the x and z coordinates of the tile with the given index.
		/// </summary>
		void GetTileCoordinates(int tileIndex, out int x, out int z);
	}
}
