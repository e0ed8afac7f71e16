// Stand-in for the Unity engine, not Unity's code: objects, components and the scene hierarchy,
// with only the members that the game's scripts and the host use, in Unity's names and meaning.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		string objectName;
		internal bool destroyed;

		public virtual string name { get => objectName; set => objectName = value; }

		// A destroyed object counts as null, as in Unity.
		public static implicit operator bool(Object o) => !ReferenceEquals(o, null) && !o.destroyed;

		public static bool operator ==(Object a, Object b)
		{
			bool liveA = a, liveB = b;
			return liveA && liveB ? ReferenceEquals(a, b) : liveA == liveB;
		}

		public static bool operator !=(Object a, Object b) => !(a == b);

		public override bool Equals(object other) => other is Object o ? this == o : other == null && !this;

		public override int GetHashCode() => base.GetHashCode();

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			// Only a GameObject can be copied here, since a Component passed in fails this cast;
			// Unity clones that component's whole object and returns the clone's component.
			GameObject copy = Copy((GameObject)original, null);
			copy.name = original.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			Engine.Wake(copy);
			return copy;
		}

		static GameObject Copy(GameObject original, Transform parent)
		{
			var copy = new GameObject(original.name) { tag = original.tag, selfActive = original.selfActive };
			copy.transform.position = original.transform.position;
			copy.transform.rotation = original.transform.rotation;
			copy.transform.parent = parent;
			foreach (Component c in original.components.Skip(1)) {
				// Each component is a shallow copy, so its fields still point to the original's
				// objects and components, whereas Unity repoints references within the copied
				// hierarchy to their clones.
				var component = (Component)c.MemberwiseClone();
				component.awoken = component.started = false;
				copy.Add(component);
			}
			foreach (Transform child in original.transform.children) {
				Copy(child.gameObject, copy.transform);
			}
			return copy;
		}

		public static void Destroy(Object obj, float t = 0f) => Engine.Destroy(obj, t);

		public static void DontDestroyOnLoad(Object target) =>
			((target as Component)?.gameObject ?? (GameObject)target).transform.root.gameObject.keep = true;

		// Inactive objects and prefabs included; the array has the asked element type.
		public static Object[] FindObjectsOfTypeAll(Type type)
		{
			Object[] found = Engine.all.SelectMany(g => type == typeof(GameObject)
				? new Object[] { g }
				: g.components.Where(type.IsInstanceOfType).ToArray()).ToArray();
			var result = (Object[])Array.CreateInstance(type, found.Length);
			Array.Copy(found, result, found.Length);
			return result;
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool selfActive = true, isPrefab, keep;

		public string tag = "Untagged";

		public GameObject(string name)
		{
			this.name = name;
			Add(new Transform());
			Engine.Register(this);
		}

		public GameObject gameObject => this;

		public Transform transform => (Transform)components[0];

		public bool activeSelf => selfActive;

		internal bool activeInHierarchy => selfActive && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive(bool value)
		{
			if (value == selfActive) {
				return;
			}
			List<GameObject> wasActive = Subtree().Where(g => g.activeInHierarchy).ToList();
			selfActive = value;
			if (value) {
				Engine.Wake(this);
			}
			else {
				wasActive.ForEach(Engine.Disable);
			}
		}

		public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);

		public Component GetComponent(string type) => components.FirstOrDefault(c => c.GetType().Name == type);

		public T GetComponent<T>() where T : Component => (T)GetComponent(typeof(T));

		public T[] GetComponentsInChildren<T>() where T : Component =>
			Subtree().Where(g => g == this || g.activeInHierarchy).SelectMany(g => g.components.OfType<T>()).ToArray();

		public T AddComponent<T>() where T : Component, new()
		{
			var component = new T();
			Add(component);
			Engine.Wake(component);
			return component;
		}

		internal void Add(Component component)
		{
			component.gameObject = this;
			components.Add(component);
		}

		// Calls the method on each component of this object that has it.
		public void SendMessage(string methodName, object value = null)
		{
			// Unlike Unity, disabled behaviours get no message here, and a message that nothing
			// handles is dropped silently instead of logging Unity's missing-receiver error.
			foreach (Component c in components.ToArray()) {
				if (Engine.Live(c)) {
					Engine.Call(c, methodName, value);
				}
			}
		}

		// Active objects only; "a/b/c" finds c under b under a.
		public static GameObject Find(string name)
		{
			string[] path = name.Split('/');
			return Engine.Scene().FirstOrDefault(g => Matches(g.transform, path, path.Length - 1));
		}

		static bool Matches(Transform t, string[] path, int i) =>
			t != null && t.name == path[i] && (i == 0 || Matches(t.parent, path, i - 1));

		public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.Scene().Where(g => g.tag == tag).ToArray();

		internal IEnumerable<GameObject> Subtree() =>
			new[] { this }.Concat(transform.children.ToArray().SelectMany(t => t.gameObject.Subtree()));
	}

	public class Component : Object
	{
		internal bool awoken, started;

		public GameObject gameObject { get; internal set; }

		public Transform transform => gameObject.transform;

		public override string name { get => gameObject.name; set => gameObject.name = value; }

		public string tag => gameObject.tag;

		public Component GetComponent(Type type) => gameObject.GetComponent(type);

		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();

		public T[] GetComponentsInChildren<T>() where T : Component => gameObject.GetComponentsInChildren<T>();
	}

	public class Behaviour : Component
	{
		bool isEnabled = true;

		public bool enabled
		{
			get => isEnabled;
			set {
				if (value == isEnabled) {
					return;
				}
				if (!value) {
					Engine.Disable(this);
				}
				isEnabled = value;
				if (value) {
					Engine.Wake(this);
				}
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		/// <summary>
		/// Unity's StartCoroutine returns a Coroutine that can be yielded on or stopped, but this
		/// one returns nothing.
		/// </summary>
		public void StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine);

		public void InvokeRepeating(string methodName, float time, float repeatRate) => Engine.InvokeRepeating(this, methodName, time, repeatRate);

		public void CancelInvoke(string methodName) => Engine.CancelInvoke(this, methodName);
	}

	// Children move with their parent's position; rotation is not inherited.
	public class Transform : Component
	{
		Vector3 worldPosition;
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();

		public Vector3 position
		{
			get => worldPosition;
			set {
				Vector3 move = value - worldPosition;
				foreach (GameObject g in gameObject.Subtree()) {
					g.transform.worldPosition += move;
				}
			}
		}

		public Vector3 localPosition
		{
			get => parent ? position - parent.position : position;
			set => position = parent ? parent.position + value : value;
		}

		public Quaternion rotation { get; set; } = Quaternion.identity;

		public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }

		/// <summary>
		/// Since rotation is world-only here, local Euler angles equal the world ones even under a
		/// rotated parent, whereas Unity measures them relative to the parent.
		/// </summary>
		public Vector3 localEulerAngles { get => eulerAngles; set => eulerAngles = value; }

		// Setting it keeps the world position.
		public Transform parent
		{
			get => parentTransform;
			set {
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
			}
		}

		public Transform root => parent ? parent.root : this;

		public void Rotate(Vector3 eulers) => rotation = rotation * Quaternion.Euler(eulers);

		public void LookAt(Transform target) => LookAt(target.position);

		public void LookAt(Vector3 worldPosition) => rotation = Quaternion.LookRotation(worldPosition - position, Vector3.up);
	}
}
