// Stand-in for the 2D camera asset's focus components (namespace GameEye2D.Focus): a minimal
// replacement of the three the game's kill zones use, written from those callers.
using UnityEngine;

namespace GameEye2D.Focus {
	/// <summary>A zone that calls Trigger() when the player enters it.</summary>
	public class KillZone : MonoBehaviour {
		void OnTriggerEnter2D (Collider2D other) {
			if (other.CompareTag ("Player"))
				Trigger ();
		}

		protected virtual void Trigger () {
		}
	}

	/// <summary>A camera rail; interpolation is the place along it (0 is its start).</summary>
	public class TimedRail : MonoBehaviour {
		public float interpolation;
	}

	/// <summary>A focus trigger: set off when the player enters it, Undo sets it back.</summary>
	public class Trigger : MonoBehaviour {
		public bool triggered { get; private set; }

		void OnTriggerEnter2D (Collider2D other) {
			if (other.CompareTag ("Player"))
				triggered = true;
		}

		public void Undo () {
			triggered = false;
		}
	}
}
