namespace Pathfinding {
	/// <summary>
	/// Determines how a graph update will be threaded.
	/// </summary>
	public enum GraphUpdateThreading {
		/// <summary>Update locally in the Unity thread without locking</summary>
		UnityThread = 0x0,

		/// <summary>Update locally in a separate thread. Will lock the graphs during calculations</summary>
		SeparateThread = 0x1,

		/// <summary>Call GraphUpdateObject.Init() in the Unity thread before the update, and GraphUpdateObject.UpdateArea in the pathfinding thread.</summary>
		UnityInit = 0x2,

		/// <summary>Call GraphUpdateObject.Init() in a separate thread before the update, and GraphUpdateObject.UpdateArea in the pathfinding thread</summary>
		SeparateAndUnityInit = 0x3,

		/// <summary>
		/// Call GraphUpdateObject.Apply in the Unity thread after all other processing is done.
		/// Can be combined with other GraphUpdateThreading.UsingFlags such as: GraphUpdateThreading.UnityPost | GraphUpdateThreading.UnityInit
		/// </summary>
		UnityPost = 0x4,
	}
}
