// Stand-in for the Unity engine's object model (Object, GameObject, Component, Behaviour,
// MonoBehaviour, Transform). No engine runs here: EngineHost drives the messages.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {
	public class Object {
		string mName;
		internal bool destroyed;

		public virtual string name { get { return mName; } set { mName = value; } }

		internal virtual bool isDestroyed { get { return destroyed; } }

		public static implicit operator bool(Object o) {
			return (object)o != null && !o.isDestroyed;
		}

		/// <summary>Copies a GameObject (or a component's GameObject) with its children and components.</summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			Component comp = original as Component;
			GameObject source = comp != null ? comp.gameObject : (GameObject)original;
			Dictionary<Component, Component> map = new Dictionary<Component, Component>();
			GameObject copy = source.Copy(null, map);
			copy.name = source.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			EngineHost.Refresh(copy);
			return comp != null ? map[comp] : (Object)copy;
		}

		/// <summary>Takes a GameObject out of the world at the end of the frame.</summary>
		public static void Destroy(Object obj) {
			// Only a GameObject can be passed here: a component makes this cast throw
			// InvalidCastException, whereas Unity's Destroy removes just that component.
			EngineHost.destroyQueue.Add((GameObject)obj);
		}
	}

	public sealed class GameObject : Object {
		internal readonly List<Component> components = new List<Component>();
		bool mActive = true;
		public string tag = "Untagged";

		public GameObject() : this("New Game Object") {
		}

		public GameObject(string name) {
			this.name = name;
			components.Add(new Transform { gameObject = this });
			EngineHost.objects.Add(this);
		}

		public Transform transform { get { return (Transform)components[0]; } }
		public bool activeSelf { get { return mActive; } }
		public bool activeInHierarchy {
			get {
				Transform p = transform.parent;
				return mActive && (p == null || p.gameObject.activeInHierarchy);
			}
		}
		public bool active { get { return activeInHierarchy; } set { SetActive(value); } }

		public void SetActive(bool value) {
			mActive = value;
			EngineHost.Refresh(this);
		}

		public static GameObject FindWithTag(string tag) {
			foreach (GameObject go in EngineHost.objects)
				if (go.tag == tag && go.activeInHierarchy && !go.destroyed)
					return go;
			// A tag with no match gives null in this stub; Unity also throws when the tag is not
			// defined, and no tag list is kept here.
			return null;
		}

		public T GetComponent<T>() where T : Component {
			foreach (Component c in components)
				if (c is T t)
					return t;
			return null;
		}

		public T[] GetComponents<T>() where T : Component {
			List<T> found = new List<T>();
			foreach (Component c in components)
				if (c is T t)
					found.Add(t);
			return found.ToArray();
		}

		public Component GetComponent(string type) {
			foreach (Component c in components)
				for (Type t = c.GetType(); t != null; t = t.BaseType)
					if (t.Name == type)
						return c;
			return null;
		}

		public T AddComponent<T>() where T : Component {
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent(Type type) {
			foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
				if (GetComponent(r.type.Name) == null)
					AddComponent(r.type);
			Component c = (Component)Activator.CreateInstance(type, true);
			c.gameObject = this;
			components.Add(c);
			EngineHost.Refresh(this);
			return c;
		}

		public void SendMessage(string methodName, object value = null) {
			foreach (Component c in components.ToArray())
				if (c is Behaviour b)
					EngineHost.Send(b, methodName, value);
		}

		public Collider collider { get { return GetComponent<Collider>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }

		internal GameObject Copy(Transform parent, Dictionary<Component, Component> map) {
			GameObject copy = new GameObject(name);
			copy.tag = tag;
			copy.mActive = mActive;
			copy.transform.parent = parent;
			copy.transform.localPosition = transform.localPosition;
			copy.transform.localRotation = transform.localRotation;
			map[transform] = copy.transform;
			foreach (Component c in components) {
				if (c is Transform)
					continue;
				// MemberwiseClone is shallow, so a clone's fields that refer to another component,
				// object, list or array still refer to the original's. Unity's Instantiate instead
				// points references within the copied hierarchy at the copies.
				Component clone = c.Clone();
				clone.gameObject = copy;
				if (clone is Behaviour b)
					b.awoken = b.started = b.live = false;
				copy.components.Add(clone);
				map[c] = clone;
			}
			foreach (Transform child in transform.children)
				child.gameObject.Copy(copy.transform, map);
			return copy;
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		internal override bool isDestroyed { get { return gameObject.destroyed; } }

		internal Component Clone() {
			return (Component)MemberwiseClone();
		}

		public T GetComponent<T>() where T : Component {
			return gameObject.GetComponent<T>();
		}

		/// <summary>This object's components of type T, then its children's, depth first.</summary>
		public T[] GetComponentsInChildren<T>(bool includeInactive = false) where T : Component {
			List<T> found = new List<T>();
			Collect(gameObject, includeInactive, found);
			return found.ToArray();
		}

		static void Collect<T>(GameObject go, bool includeInactive, List<T> found) where T : Component {
			if (!includeInactive && !go.activeInHierarchy)
				return;
			foreach (Component c in go.components)
				if (c is T t)
					found.Add(t);
			foreach (Transform child in go.transform.children)
				Collect(child.gameObject, includeInactive, found);
		}

		public Collider collider { get { return gameObject.collider; } }
		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public Animation animation { get { return gameObject.animation; } }
	}

	public class Behaviour : Component {
		bool mEnabled = true;
		internal bool awoken, started, live;

		public bool enabled {
			get { return mEnabled; }
			set {
				mEnabled = value;
				EngineHost.Refresh(gameObject);
			}
		}

		internal bool isLive { get { return mEnabled && !gameObject.destroyed && gameObject.activeInHierarchy; } }
	}

	public class MonoBehaviour : Behaviour {
	}

	public class Transform : Component, IEnumerable {
		Vector3 mPosition;
		Quaternion mRotation = Quaternion.identity;
		Transform mParent;
		internal readonly List<Transform> children = new List<Transform>();

		/// <summary>Setting the parent keeps the world position and rotation.</summary>
		public Transform parent {
			get { return mParent; }
			set {
				Vector3 p = position;
				Quaternion r = rotation;
				if (mParent != null)
					mParent.children.Remove(this);
				mParent = value;
				if (value != null)
					value.children.Add(this);
				position = p;
				rotation = r;
				EngineHost.Refresh(gameObject);
			}
		}

		public Vector3 localPosition { get { return mPosition; } set { mPosition = value; } }
		public Quaternion localRotation { get { return mRotation; } set { mRotation = value.Normalized(); } }

		public Vector3 position {
			get { return mParent == null ? mPosition : mParent.position + mParent.rotation * mPosition; }
			set { mPosition = mParent == null ? value : Quaternion.Inverse(mParent.rotation) * (value - mParent.position); }
		}

		public Quaternion rotation {
			get { return mParent == null ? mRotation : mParent.rotation * mRotation; }
			set { mRotation = (mParent == null ? value : Quaternion.Inverse(mParent.rotation) * value).Normalized(); }
		}

		public Vector3 localEulerAngles {
			get { return mRotation.eulerAngles; }
			set { mRotation = Quaternion.Euler(value); }
		}

		public void Rotate(Vector3 eulerAngles) {
			localRotation = mRotation * Quaternion.Euler(eulerAngles);
		}

		public void LookAt(Vector3 worldPosition) {
			Vector3 forward = worldPosition - position;
			if (forward.magnitude > 0)
				rotation = Quaternion.LookRotation(forward, Vector3.up);
		}

		/// <summary>The direct children, as a copy taken when the loop starts.</summary>
		public IEnumerator GetEnumerator() {
			return new List<Transform>(children).GetEnumerator();
		}
	}
}
