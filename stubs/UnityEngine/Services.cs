// Stand-in for the Unity engine's static services (Time, Screen, Input, Physics, Application,
// Debug, Gizmos, PlayerPrefs, NotificationServices) and its component attributes.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine {
	public static class Time {
		/// <summary>
		/// A fixed 1/30 s for every frame, whereas Unity's deltaTime is the measured time since the
		/// last frame.
		/// </summary>
		public static float deltaTime { get { return 1f / 30; } }
		public static float time { get; internal set; }
	}

	public static class Screen {
		/// <summary>
		/// A fixed 640 by 960 screen, whereas Unity reports the current display's size in pixels.
		/// </summary>
		public static int width { get { return 640; } }
		public static int height { get { return 960; } }
	}

	/// <summary>The host sets what the player does; a button counts as down for one frame.</summary>
	public static class Input {
		public static Vector3 acceleration;
		public static Vector3 mousePosition;
		public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		public static readonly HashSet<string> buttonsDown = new HashSet<string>();

		public static bool GetButtonDown(string buttonName) { return buttonsDown.Contains(buttonName); }

		public static float GetAxis(string axisName) {
			float value;
			return axes.TryGetValue(axisName, out value) ? value : 0;
		}
	}

	/// <summary>Moves each body by its velocity and gravity; the road is the plane y = 0.</summary>
	public static class Physics {
		public static Vector3 gravity = new Vector3(0, -9.81f, 0);

		internal static void Simulate() {
			foreach (GameObject go in EngineHost.objects.ToArray()) {
				Rigidbody body = go.rigidbody;
				if (body == null || go.destroyed || !go.activeInHierarchy)
					continue;
				body.velocity = body.velocity + gravity * Time.deltaTime;
				Vector3 from = go.transform.position;
				Vector3 to = from + body.velocity * Time.deltaTime;
				bool landed = false;
				Collider c = go.collider;
				if (c != null && c.enabled && from.y >= 0 && to.y < 0) {
					landed = from.y > 0;
					to.y = 0;
					body.velocity = new Vector3(body.velocity.x, 0, body.velocity.z);
				}
				go.transform.position = to;
				if (landed)
					go.SendMessage("OnCollisionEnter", new Collision());
			}
		}
	}

	public enum RuntimePlatform {
		OSXPlayer,
		WindowsPlayer,
		IPhonePlayer,
		Android,
		LinuxPlayer
	}

	public static class Application {
		public static event Action quitting;

		public static RuntimePlatform platform {
			get {
				// The value is picked from the host OS, so IPhonePlayer and Android never come
				// back; Unity reports the platform the player actually runs on.
				if (OperatingSystem.IsWindows())
					return RuntimePlatform.WindowsPlayer;
				return OperatingSystem.IsMacOS() ? RuntimePlatform.OSXPlayer : RuntimePlatform.LinuxPlayer;
			}
		}

		public static void OpenURL(string url) {
			Console.WriteLine("Application.OpenURL " + url);
		}

		public static void Quit() {
			Console.WriteLine("Application.Quit");
			if (quitting != null)
				quitting();
		}

		internal static void Reset() {
			quitting = null;
		}
	}

	public static class Debug {
		public static void Log(object message) {
			Console.Error.WriteLine(message);
		}
	}

	/// <summary>Editor drawing: nothing is drawn here.</summary>
	public static class Gizmos {
		public static Color color;

		public static void DrawLine(Vector3 from, Vector3 to) {
		}
	}

	/// <summary>Kept in the file UNITY_PLAYERPREFS names, else PlayerPrefs.txt; key=value a line.</summary>
	public static class PlayerPrefs {
		static string path { get { return Environment.GetEnvironmentVariable("UNITY_PLAYERPREFS") ?? "PlayerPrefs.txt"; } }

		static Dictionary<string, string> Load() {
			Dictionary<string, string> prefs = new Dictionary<string, string>();
			if (File.Exists(path))
				foreach (string line in File.ReadAllLines(path)) {
					int i = line.IndexOf('=');
					if (i > 0)
						prefs[line.Substring(0, i)] = line.Substring(i + 1);
				}
			return prefs;
		}

		static void Save(string key, string value) {
			Dictionary<string, string> prefs = Load();
			prefs[key] = value;
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, string> kv in prefs)
				lines.Add(kv.Key + "=" + kv.Value);
			File.WriteAllLines(path, lines);
		}

		public static int GetInt(string key, int defaultValue = 0) {
			string s;
			int value;
			return Load().TryGetValue(key, out s) && int.TryParse(s, out value) ? value : defaultValue;
		}

		public static void SetInt(string key, int value) { Save(key, value.ToString()); }

		public static string GetString(string key, string defaultValue = "") {
			string s;
			return Load().TryGetValue(key, out s) ? s : defaultValue;
		}

		public static void SetString(string key, string value) { Save(key, value); }
	}

	public class LocalNotification {
		public string alertBody;
		public DateTime fireDate;
	}

	public static class NotificationServices {
		public static readonly List<LocalNotification> scheduledLocalNotifications = new List<LocalNotification>();

		public static void ScheduleLocalNotification(LocalNotification notification) {
			scheduledLocalNotifications.Add(notification);
			Console.WriteLine("Notification at " + notification.fireDate + ": " + notification.alertBody);
		}

		public static void CancelAllLocalNotifications() {
			scheduledLocalNotifications.Clear();
		}

		/// <summary>Clears the delivered notifications; none is ever delivered here.</summary>
		public static void ClearLocalNotifications() {
		}
	}

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class AddComponentMenu : Attribute {
		public AddComponentMenu(string menuName) {
		}
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute {
		public readonly Type type;

		public RequireComponent(Type type) {
			this.type = type;
		}
	}
}
