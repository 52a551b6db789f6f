// Stand-in for the Unity engine's UI module (not the engine itself): the UI components the game's
// scripts use. Nothing is drawn: each keeps what the scripts set so it can be read back, and a
// Button's onClick is invoked by the host as a tap would.
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.Events {
public delegate void UnityAction();
public class UnityEvent {
	readonly List<UnityAction> calls = new List<UnityAction>();
	public void AddListener(UnityAction call) { calls.Add(call); }
	public void RemoveListener(UnityAction call) { calls.Remove(call); }
	public void Invoke() { foreach (var call in calls.ToArray()) call(); }
}
}

namespace UnityEngine.EventSystems {
public class UIBehaviour : MonoBehaviour {
	protected virtual void Awake() { }
}
}

namespace UnityEngine.UI {
public class Graphic : EventSystems.UIBehaviour {
	public Color color = Color.white;
}

public class Text : Graphic {
	public string text = "";
}

public class Image : Graphic {
	public Sprite sprite;
}

public struct ColorBlock {
	public Color normalColor, disabledColor;
}

public class Button : EventSystems.UIBehaviour {
	public UnityEvent onClick = new UnityEvent();
	public bool interactable = true;
	public ColorBlock colors = new ColorBlock { normalColor = Color.white, disabledColor = Color.white };
}

public class Slider : EventSystems.UIBehaviour {
	public float value;
}
}
