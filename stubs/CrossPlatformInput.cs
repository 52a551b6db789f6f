// Stand-in for the Standard Assets cross-platform input (UnityStandardAssets.CrossPlatformInput):
// a working replacement that keeps virtual axes by name.
using System.Collections.Generic;

namespace UnityStandardAssets.CrossPlatformInput {
	public static class CrossPlatformInputManager {
		static readonly Dictionary<string, VirtualAxis> axes = new Dictionary<string, VirtualAxis> ();

		public static bool AxisExists (string name) {
			return axes.ContainsKey (name);
		}

		/// <summary>A name already registered is refused: Dictionary.Add throws ArgumentException.</summary>
		public static void RegisterVirtualAxis (VirtualAxis axis) {
			axes.Add (axis.name, axis);
		}

		public static void UnRegisterVirtualAxis (string name) {
			axes.Remove (name);
		}

		/// <summary>The axis' value, 0 when no axis has that name.</summary>
		public static float GetAxis (string name) {
			VirtualAxis axis;
			return axes.TryGetValue (name, out axis) ? axis.GetValue : 0f;
		}

		public class VirtualAxis {
			public string name { get; private set; }
			float value;

			public VirtualAxis (string name) {
				this.name = name;
			}

			public void Update (float value) {
				this.value = value;
			}

			public float GetValue {
				get { return value; }
			}

			public void Remove () {
				UnRegisterVirtualAxis (name);
			}
		}
	}
}
