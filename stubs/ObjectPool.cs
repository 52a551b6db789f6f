// Stand-in for the object pool asset's extension methods (prefab.Spawn / obj.Recycle): a small
// replacement pool written from the game's callers.
using System.Collections.Generic;
using UnityEngine;

public static class ObjectPool {
	/// <summary>Prefab -> the copies spawned from it.</summary>
	static readonly Dictionary<GameObject, List<GameObject>> pools = new Dictionary<GameObject, List<GameObject>> ();

	/// <summary>Reuses an inactive copy of the prefab or instantiates one, placed and active.</summary>
	public static GameObject Spawn (this GameObject prefab, Vector3 position, Quaternion rotation) {
		List<GameObject> pool;
		if (!pools.TryGetValue (prefab, out pool))
			pools [prefab] = pool = new List<GameObject> ();
		GameObject obj = pool.Find (o => o && !o.activeSelf);
		if (obj == null) {
			obj = Object.Instantiate (prefab, position, rotation);
			pool.Add (obj);
		}
		obj.transform.position = position;
		obj.transform.rotation = rotation;
		obj.SetActive (true);
		return obj;
	}

	/// <summary>Deactivates the object; an inactive copy is free for the next Spawn.</summary>
	public static void Recycle (this GameObject obj) {
		obj.SetActive (false);
	}
}
