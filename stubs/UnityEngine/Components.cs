// Stand-in for the Unity engine: the components that the game's scripts use. Nothing is drawn or
// heard, and there is no collision detection or gravity: the host delivers contacts by SendMessage.
using System.Collections.Generic;

namespace UnityEngine {
	public class Camera : Behaviour {
		public float orthographicSize = 5f;
		public float fieldOfView = 60f;

		// The camera of the active object named "Main Camera".
		public static Camera main {
			get { GameObject holder = GameObject.Find("Main Camera"); return holder == null ? null : holder.GetComponent<Camera>(); }
		}
	}

	public class Animator : Behaviour {
		private readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

		public bool GetBool(string name){ return bools.ContainsKey(name) && bools[name]; }
		public void SetBool(string name, bool value){ bools[name] = value; }
	}

	// Mass 1 and no gravity; the frame loop moves the object by its velocity.
	public class Rigidbody2D : Component {
		public Vector2 velocity;
		public float angularVelocity;

		public void AddForce(Vector2 force){
			velocity += force * Time.deltaTime;
		}
	}

	public class Collider2D : Component {
	}

	// What the host hands to OnCollisionEnter2D: the object that was hit.
	public class Collision2D {
		public GameObject gameObject;
	}

	public class Renderer : Component {
		public bool enabled = true;
		public int sortingLayerID;
	}

	public class SpriteRenderer : Renderer {
		public Sprite sprite;
		public Color color = new Color(1f, 1f, 1f, 1f);
	}

	public class TrailRenderer : Renderer {
		public float time, startWidth, endWidth;
	}

	// A blank placeholder: there is no art here.
	public class Sprite : Object {
	}

	// Plays for its duration of game time after Play.
	public class ParticleSystem : Component {
		public float duration = 5f;
		private float playedAt = float.NegativeInfinity;

		public bool isPlaying { get { return Time.time - playedAt < duration; } }

		public void Play(){
			playedAt = Time.time;
		}
	}

	// Nothing is heard here.
	public class AudioSource : Behaviour {
		public void Play(){
		}
	}
}
