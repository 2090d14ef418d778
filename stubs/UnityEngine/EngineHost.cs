// Stand-in for the Unity engine's player loop: what the host calls to run frames and to send the
// messages (Awake, OnEnable, Start, FixedUpdate, Update, LateUpdate, OnDisable and any other).
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	public static class EngineHost {
		public static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<GameObject> destroyQueue = new List<GameObject>();
		static readonly Dictionary<string, MethodInfo> messages = new Dictionary<string, MethodInfo>();

		/// <summary>Empties the world, as building a new scene does.</summary>
		public static void Clear() {
			objects.Clear();
			destroyQueue.Clear();
			Physics.gravity = new Vector3(0, -9.81f, 0);
			Input.acceleration = Vector3.zero;
			Input.mousePosition = Vector3.zero;
			Input.axes.Clear();
			Input.buttonsDown.Clear();
			AudioSource.oneShots.Clear();
			NotificationServices.scheduledLocalNotifications.Clear();
			Application.Reset();
			Time.time = 0;
		}

		/// <summary>One frame: Start, FixedUpdate, physics, Update, LateUpdate, then the destroyed go.</summary>
		public static void Step() {
			Time.time += Time.deltaTime;
			StartPending();
			Broadcast("FixedUpdate");
			Physics.Simulate();
			Broadcast("Update");
			Broadcast("LateUpdate");
			Flush();
			Input.buttonsDown.Clear();
		}

		/// <summary>Calls Start on the live behaviours that have not had it, as a frame does before its input.</summary>
		public static void StartPending() {
			foreach (Behaviour b in Live())
				if (!b.started && b.isLive) {
					b.started = true;
					Send(b, "Start");
				}
		}

		/// <summary>Takes the objects that Destroy named out of the world.</summary>
		public static void Flush() {
			foreach (GameObject go in destroyQueue.ToArray()) {
				Transform parent = go.transform.parent;
				if (parent != null)
					parent.children.Remove(go.transform);
				foreach (Transform t in go.GetComponent<Transform>().GetComponentsInChildren<Transform>(true)) {
					t.gameObject.destroyed = true;
					objects.Remove(t.gameObject);
				}
			}
			destroyQueue.Clear();
		}

		static void Broadcast(string message) {
			foreach (Behaviour b in Live())
				if (b.started && b.isLive)
					Send(b, message);
		}

		static List<Behaviour> Live() {
			List<Behaviour> live = new List<Behaviour>();
			foreach (GameObject go in objects.ToArray())
				if (!go.destroyed && go.activeInHierarchy)
					foreach (Component c in go.components)
						if (c is Behaviour b && b.enabled)
							live.Add(b);
			return live;
		}

		/// <summary>Sends Awake and OnEnable or OnDisable where go's subtree changed state.</summary>
		internal static void Refresh(GameObject go) {
			foreach (Component c in go.components.ToArray()) {
				Behaviour b = c as Behaviour;
				if (b == null)
					continue;
				if (!b.awoken && go.activeInHierarchy && !go.destroyed) {
					b.awoken = true;
					Send(b, "Awake");
				}
				bool live = b.awoken && b.isLive;
				if (live != b.live) {
					b.live = live;
					Send(b, live ? "OnEnable" : "OnDisable");
				}
			}
			foreach (Transform child in go.transform.children.ToArray())
				Refresh(child.gameObject);
		}

		/// <summary>Calls the method of that name, whatever its access, with or without its one parameter.</summary>
		public static void Send(Behaviour target, string message, object value = null) {
			MethodInfo method = Find(target.GetType(), message);
			if (method == null)
				return;
			try {
				method.Invoke(target, method.GetParameters().Length == 0 ? null : new object[] { value });
			} catch (TargetInvocationException e) {
				Debug.Log(e.InnerException);
			}
		}

		static MethodInfo Find(Type type, string message) {
			string key = type.FullName + "." + message;
			MethodInfo found;
			if (messages.TryGetValue(key, out found))
				return found;
			for (Type t = type; t != null && found == null; t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (m.Name == message && m.GetParameters().Length <= 1)
						found = m;
			messages[key] = found;
			return found;
		}
	}
}
