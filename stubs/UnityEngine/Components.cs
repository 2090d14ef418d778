// Stand-in for the Unity engine's components and assets (Rigidbody, Collider, Collision, Renderer,
// Material, Animation, AudioSource, AudioClip, Camera, TextAsset): plain state, no physics engine,
// renderer or audio behind them.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public class Rigidbody : Component {
		public Vector3 velocity;
	}

	public class Collider : Component {
		public bool enabled = true;
	}

	/// <summary>What OnCollisionEnter receives; the road it lands on has nothing to report.</summary>
	public class Collision {
	}

	public class Renderer : Component {
		public bool enabled = true;
		public Material material;
	}

	public class Material : Object {
	}

	public class AudioClip : Object {
	}

	public class TextAsset : Object {
		public TextAsset(string text) {
			this.text = text;
		}

		public string text { get; private set; }
	}

	/// <summary>Keeps the clip last asked for; a played clip counts as playing for one second.</summary>
	public class Animation : Component {
		public string clip = "";
		float playingUntil = -1;

		public void CrossFade(string animation) {
			clip = animation;
			playingUntil = Time.time + 1;
		}

		public void Play() {
			playingUntil = Time.time + 1;
		}

		public void Stop() {
			playingUntil = -1;
		}

		public bool isPlaying { get { return Time.time < playingUntil; } }
	}

	public class AudioSource : Component {
		/// <summary>The clips given to PlayOneShot, in order, until the host reads them.</summary>
		public static readonly List<AudioClip> oneShots = new List<AudioClip>();

		public float volume = 1;
		public bool isPlaying;

		public void Play() { isPlaying = true; }
		public void Pause() { isPlaying = false; }
		public void PlayOneShot(AudioClip clip) { oneShots.Add(clip); }
	}

	/// <summary>A perspective camera of 60 degrees over the whole screen.</summary>
	public class Camera : Component {
		public static Camera main {
			get {
				GameObject go = GameObject.FindWithTag("MainCamera");
				return go == null ? null : go.GetComponent<Camera>();
			}
		}

		public Ray ScreenPointToRay(Vector3 position) {
			float tan = (float)Math.Tan(30 * Math.PI / 180);
			float x = (position.x / Screen.width * 2 - 1) * tan * Screen.width / Screen.height;
			float y = (position.y / Screen.height * 2 - 1) * tan;
			return new Ray(transform.position, transform.rotation * new Vector3(x, y, 1));
		}
	}
}
