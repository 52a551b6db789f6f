/*
 * Collider shapes a check can use: sphere, capsule or ray.
 */
using UnityEngine;

namespace Pathfinding {
	public enum ColliderType {
		Sphere,
		Capsule,
		Ray
	}
}
