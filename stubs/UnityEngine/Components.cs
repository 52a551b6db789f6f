// Stand-in for the Unity engine (not the engine itself): the built-in components the game's scripts
// use. Nothing is rendered or played: each keeps the state the scripts set so it can be read back.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

public enum ForceMode2D { Force, Impulse }

public class Sprite : Object { }
public class AudioClip : Object { }

public class Animator : Behaviour {
	/// <summary>Every trigger set, in order; ResetTrigger takes a trigger out.</summary>
	public readonly List<string> triggers = new List<string>();
	readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
	public void SetTrigger(string name) { triggers.Add(name); }
	public void ResetTrigger(string name) { triggers.RemoveAll(t => t == name); }
	public void SetBool(string name, bool value) { bools[name] = value; }
	public bool GetBool(string name) { return bools.TryGetValue(name, out var v) && v; }
}

public class AudioSource : Behaviour {
	public AudioClip clip;
	public bool loop;
	bool playing;
	public bool isPlaying { get { return playing; } }
	public void Play() { playing = true; }
	public void Stop() { playing = false; }
	public void Pause() { playing = false; }
	public void UnPause() { playing = clip != null; }
}

public class ParticleSystem : Component {
	bool playing = true;
	public bool isPlaying { get { return playing; } }
	public void Play() { playing = true; }
	public void Stop() { playing = false; }
}

public class Renderer : Component {
	public bool enabled = true;
}

public class SpriteRenderer : Renderer {
	public Sprite sprite;
	public Color color = Color.white;
	public bool flipX;
}

public class TextMesh : Component {
	public string text = "";
	public Color color = Color.white;
}

public class Camera : Behaviour {
	public float orthographicSize = 5f;
}

public class Rigidbody2D : Component {
	public bool isKinematic;
	public float mass = 1f;
	public Vector2 velocity;
	public void AddForce(Vector2 force, ForceMode2D mode) { velocity += mode == ForceMode2D.Impulse ? force / mass : force * Time.deltaTime / mass; }
}

public class Collider2D : Behaviour {
	public bool isTrigger;
	public virtual Bounds bounds { get { return new Bounds(transform.position, Vector3.zero); } }
}

public class BoxCollider2D : Collider2D {
	public Vector2 size = Vector2.one;
	public override Bounds bounds {
		get {
			Vector3 scale = Vector3.one;
			for (var t = transform; t != null; t = t.parent) scale = new Vector3(scale.x * t.localScale.x, scale.y * t.localScale.y, 1);
			// These bounds ignore the collider's offset and rotation, unlike Unity's bounds, which
			// include both.
			return new Bounds(transform.position,
				new Vector3(Math.Abs(size.x * scale.x), Math.Abs(size.y * scale.y), 0));
		}
	}
}

public class EdgeCollider2D : Collider2D { }

public class Collision2D {
	public Collider2D collider;
	public GameObject gameObject { get { return collider.gameObject; } }
}

public struct LayerMask {
	public int value;
	public static implicit operator int(LayerMask mask) { return mask.value; }
	public static implicit operator LayerMask(int value) { return new LayerMask { value = value }; }
}

public struct RaycastHit2D {
	public Collider2D collider;
	public float distance;
	public Vector2 normal;
	public static implicit operator bool(RaycastHit2D hit) { return hit.collider != null; }
}

public static class Physics2D {
	/// <summary>Nearest enabled, non-trigger box on the mask's layers; a box the ray starts in is not hit.</summary>
	public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask) {
		var best = new RaycastHit2D { distance = float.PositiveInfinity };
		// Only BoxCollider2D is searched, so edge colliders are never hit, unlike Unity, which
		// casts against every 2D collider type.
		foreach (var box in Object.FindObjectsOfType<BoxCollider2D>()) {
			if (!box.enabled || box.isTrigger || (layerMask & (1 << box.gameObject.layer)) == 0) continue;
			Bounds b = box.bounds;
			// Unity, with its default settings, reports a collider that the ray starts inside as a
			// hit at distance zero, but this stub skips it.
			if (b.Contains(origin)) continue;
			float enter = 0f, exit = distance;
			Vector2 normal = Vector2.zero;
			if (!Slab(origin.x, direction.x, b.min.x, b.max.x, ref enter, ref exit, ref normal, true)
				|| !Slab(origin.y, direction.y, b.min.y, b.max.y, ref enter, ref exit, ref normal, false)) continue;
			if (enter < best.distance)
				best = new RaycastHit2D { collider = box, distance = enter, normal = normal };
		}
		return best.collider == null ? new RaycastHit2D() : best;
	}

	static bool Slab(float o, float d, float min, float max, ref float enter, ref float exit, ref Vector2 normal, bool x) {
		if (d == 0) return o >= min && o <= max;
		float t1 = (min - o) / d, t2 = (max - o) / d;
		float near = Math.Min(t1, t2), far = Math.Max(t1, t2);
		if (near > enter) { enter = near; normal = x ? new Vector2(-Math.Sign(d), 0) : new Vector2(0, -Math.Sign(d)); }
		exit = Math.Min(exit, far);
		return enter <= exit && exit > 0;
	}
}
}
