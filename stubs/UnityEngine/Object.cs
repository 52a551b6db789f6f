// Stand-in for the Unity engine (not the engine itself): the object, component and scene-graph members
// that the game's scripts call, run by Engine's frame loop so that the scripts work here for real.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

[AttributeUsage(AttributeTargets.Field)] public class SerializeField : Attribute { }
[AttributeUsage(AttributeTargets.Field)] public class HideInInspector : Attribute { }
[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
public class RequireComponent : Attribute {
	public Type type;
	public RequireComponent(Type type) { this.type = type; }
}
public interface ISerializationCallbackReceiver { void OnBeforeSerialize(); void OnAfterDeserialize(); }

public class Object {
	internal bool destroyed;
	string objectName = "";
	public virtual string name { get { return objectName; } set { objectName = value; } }

	public static implicit operator bool(Object o) { return (object)o != null && !o.destroyed; }
	/// <summary>As in Unity, a destroyed object equals null.</summary>
	public static bool operator ==(Object a, Object b) {
		if (!a || !b) return !a && !b;
		return ReferenceEquals(a, b);
	}
	public static bool operator !=(Object a, Object b) { return !(a == b); }
	public override bool Equals(object o) { return ReferenceEquals(this, o); }
	public override int GetHashCode() { return base.GetHashCode(); }

	public static void Destroy(Object obj) { Destroy(obj, 0f); }
	public static void Destroy(Object obj, float t) {
		if (obj) Engine.destroys.Add((obj, Time.time + t));
	}
	public static void DontDestroyOnLoad(Object target) {
		GameObject go = target as GameObject ?? (target as Component)?.gameObject;
		if (go != null) go.transform.root.gameObject.keep = true;
	}

	public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object {
		return (T)Engine.Clone(original, position, rotation);
	}

	public static T FindObjectOfType<T>() where T : Object { return FindObjectsOfType<T>().FirstOrDefault(); }
	public static T[] FindObjectsOfType<T>() where T : Object { return (T[])FindObjectsOfType(typeof(T)); }
	public static Object[] FindObjectsOfType(Type type) {
		var found = Engine.Live<Component>().Where(type.IsInstanceOfType).ToList();
		var array = Array.CreateInstance(type, found.Count);
		for (int i = 0; i < found.Count; i++) array.SetValue(found[i], i);
		return (Object[])array;
	}
}

public class GameObject : Object {
	internal readonly List<Component> components = new List<Component>();
	internal bool keep;
	internal bool self = true;
	public string tag = "Untagged";
	public int layer;
	public Transform transform { get; private set; }
	public GameObject gameObject { get { return this; } }

	public GameObject(string name) {
		this.name = name;
		transform = new Transform();
		transform.owner = this;
		components.Add(transform);
		Engine.objects.Add(this);
		Engine.building?.Add(this);
	}

	public bool activeSelf { get { return self; } }
	public bool activeInHierarchy { get { return self && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
	public bool active { get { return activeInHierarchy; } }

	public void SetActive(bool value) {
		if (value == self) return;
		bool was = activeInHierarchy;
		self = value;
		if (!was && activeInHierarchy) Engine.Activate(this);
		else if (was && !activeInHierarchy) Engine.Deactivate(this);
	}

	public bool CompareTag(string t) { return tag == t; }

	public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
	public Component GetComponent(Type type) { return components.FirstOrDefault(c => type.IsInstanceOfType(c) && !c.destroyed); }
	public T GetComponentInChildren<T>() {
		if (!activeInHierarchy) return default(T);
		T mine = GetComponent<T>();
		if (mine != null) return mine;
		foreach (Transform child in transform.children) {
			T found = child.gameObject.GetComponentInChildren<T>();
			if (found != null) return found;
		}
		return default(T);
	}

	public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
	public Component AddComponent(Type type) {
		foreach (RequireComponent req in type.GetCustomAttributes(typeof(RequireComponent), true))
			if (GetComponent(req.type) == null) AddComponent(req.type);
		var c = (Component)Activator.CreateInstance(type);
		c.owner = this;
		components.Add(c);
		if (activeInHierarchy && (Engine.building == null || !Engine.building.Contains(this))) Engine.Awaken(c);
		return c;
	}

	public void SendMessage(string methodName, object value) {
		foreach (var c in components.OfType<MonoBehaviour>().ToList()) Engine.Message(c, methodName, value);
	}
}

public class Component : Object {
	internal GameObject owner;
	public GameObject gameObject { get { return owner; } }
	public Transform transform { get { return owner.transform; } }
	public override string name { get { return owner.name; } set { owner.name = value; } }
	public string tag { get { return owner.tag; } set { owner.tag = value; } }
	public bool CompareTag(string t) { return owner.tag == t; }
	public T GetComponent<T>() { return owner.GetComponent<T>(); }
	public T GetComponentInChildren<T>() { return owner.GetComponentInChildren<T>(); }
	internal Component CloneRaw() { return (Component)MemberwiseClone(); }
}

public class Behaviour : Component {
	bool on = true;
	internal bool awoken, started;
	public bool enabled {
		get { return on; }
		set {
			if (on == value) return;
			on = value;
			if (owner != null && owner.activeInHierarchy && awoken) Engine.Message(this, value ? "OnEnable" : "OnDisable", null);
		}
	}
}

public class MonoBehaviour : Behaviour {
	internal List<Coroutine> coroutines = new List<Coroutine>();
	public Coroutine StartCoroutine(IEnumerator routine) {
		var co = new Coroutine(this, routine);
		coroutines.Add(co);
		co.Step();
		return co;
	}
	public void StopAllCoroutines() { foreach (var co in coroutines) co.done = true; coroutines.Clear(); }
}

public class Transform : Component, IEnumerable {
	internal readonly List<Transform> children = new List<Transform>();
	Transform up;
	public Vector3 localPosition;
	public Vector3 localScale = Vector3.one;
	public Quaternion rotation = Quaternion.identity;
	public Vector3 position {
		get { return up == null ? localPosition : up.position + localPosition; }
		set { localPosition = up == null ? value : value - up.position; }
	}
	public Transform parent {
		get { return up; }
		set { SetParent(value); }
	}
	public void SetParent(Transform p) {
		Vector3 world = position;
		up?.children.Remove(this);
		up = p;
		p?.children.Add(this);
		position = world;
	}
	public Transform root { get { return up == null ? this : up.root; } }
	public int childCount { get { return children.Count; } }
	public Transform GetChild(int index) { return children[index]; }
	public void Translate(float x, float y, float z) { position += new Vector3(x, y, z); }
	public void Translate(Vector3 v) { position += v; }
	public IEnumerator GetEnumerator() { return children.ToList().GetEnumerator(); }
}

public class RectTransform : Transform {
	public Vector2 anchorMin, anchorMax = Vector2.one;
}
}
