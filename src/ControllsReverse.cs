/*
 * Drives a virtual Horizontal input axis from on-screen buttons when ControllsType is 1, the
 * default. The axis is registered on enable and removed on disable. TurnLeft, TurnRight and Reset
 * set it to -1, 1 and 0, and Reverse forwards to ButtonControle.current.
 */
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class ControllsReverse : MonoBehaviour {
	private CrossPlatformInputManager.VirtualAxis m_HorizontalVirtualAxis;
	private string horizontalAxisName = "Horizontal";

	void OnEnable(){ 
		if (PlayerPrefs.GetInt ("ControllsType", 1) == 1) {
			CreateAxis ();
		}
	}

	void CreateAxis()
	{
		// Any existing axis with this name is unregistered first, so only this component's axis is
		// registered.
		if (CrossPlatformInputManager.AxisExists(horizontalAxisName))
			CrossPlatformInputManager.UnRegisterVirtualAxis(horizontalAxisName);
		m_HorizontalVirtualAxis = new CrossPlatformInputManager.VirtualAxis(horizontalAxisName);
		CrossPlatformInputManager.RegisterVirtualAxis(m_HorizontalVirtualAxis);
	}

	public void TurnLeft() {
		if (m_HorizontalVirtualAxis != null)
			m_HorizontalVirtualAxis.Update (-1); 
	}

	public void TurnRight() {
		if (m_HorizontalVirtualAxis != null)
			m_HorizontalVirtualAxis.Update (1); 
	}

	public void Reverse() {
		ButtonControle.current.RevertPlayer ();
	}

	/// <summary>
	/// Unity also calls a method with this name in the editor when the component is reset; the null
	/// check skips the update when no axis exists.
	/// </summary>
	public void Reset() {
		if (m_HorizontalVirtualAxis != null)
			m_HorizontalVirtualAxis.Update (0); 
	}

	void OnDisable(){ 
		if (PlayerPrefs.GetInt ("ControllsType", 1) == 1 && m_HorizontalVirtualAxis != null) {
			m_HorizontalVirtualAxis.Remove ();
		}
	}
}
