// Stand-in for the Unity engine: the object model that the game's scripts use (objects, components,
// transforms, messages by name). It draws nothing; the frame loop that drives it is in Engine.cs.
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		internal bool destroyed;

		// False for null and for an object destroyed at the end of an earlier frame, as in `if(!cam)`.
		public static implicit operator bool(Object obj){
			return obj != null && !obj.destroyed;
		}

		// A copy of a GameObject with copies of its components, named "NAME(Clone)", started afresh.
		public static Object Instantiate(Object original){
			GameObject source = (GameObject)original;
			GameObject copy = new GameObject(source.name + "(Clone)");
			copy.SetActive(source.activeSelf);
			copy.transform.position = source.transform.position;
			copy.transform.localScale = source.transform.localScale;
			copy.transform.rotation = source.transform.rotation;
			foreach(Component part in source.components){
				if(part is Transform){ continue; }
				Component partCopy = (Component)part.MemberwiseClone();
				partCopy.gameObject = copy;
				if(partCopy is MonoBehaviour){ ((MonoBehaviour)partCopy).started = false; }
				copy.components.Add(partCopy);
			}
			return copy;
		}

		// Gone at the end of the frame.
		public static void Destroy(Object obj){
			Engine.toDestroy.Add((GameObject)obj);
		}
	}

	public class GameObject : Object {
		internal static readonly List<GameObject> scene = new List<GameObject>();
		internal readonly List<Component> components = new List<Component>();
		public string name;
		public Transform transform;
		public bool activeSelf { get; private set; }

		public GameObject(string name){
			this.name = name;
			activeSelf = true;
			transform = AddComponent<Transform>();
			scene.Add(this);
		}

		public static GameObject Find(string name){
			return scene.Find(obj => obj.activeSelf && obj.name == name);
		}

		public static GameObject CreatePrimitive(PrimitiveType type){
			GameObject primitive = new GameObject(type.ToString());
			primitive.AddComponent<Renderer>();
			return primitive;
		}

		public void SetActive(bool value){
			activeSelf = value;
		}

		public T AddComponent<T>() where T : Component, new(){
			T part = new T();
			part.gameObject = this;
			components.Add(part);
			return part;
		}

		public T GetComponent<T>() where T : Component {
			return components.Find(part => part is T) as T;
		}

		public Rigidbody2D rigidbody2D { get { return GetComponent<Rigidbody2D>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Collider2D collider2D { get { return GetComponent<Collider2D>(); } }

		public void SendMessage(string methodName){
			SendMessage(methodName, null);
		}

		// Calls the method of that name, with the value if it takes one, on every script of the object.
		public void SendMessage(string methodName, object value){
			foreach(Component part in components.ToArray()){
				if(part is MonoBehaviour){ ((MonoBehaviour)part).Call(methodName, value); }
			}
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T>() where T : Component {
			return gameObject.GetComponent<T>();
		}

		public Rigidbody2D rigidbody2D { get { return GetComponent<Rigidbody2D>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public ParticleSystem particleSystem { get { return GetComponent<ParticleSystem>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool started;

		// Finds the method by name, private and base classes' ones included, and calls it.
		internal void Call(string methodName, object value){
			BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
			for(System.Type type = GetType(); type != typeof(MonoBehaviour); type = type.BaseType){
				MethodInfo method = type.GetMethod(methodName, flags);
				if(method != null){
					object[] args = method.GetParameters().Length == 0 ? null : new object[]{ value };
					method.Invoke(this, BindingFlags.DoNotWrapExceptions, null, args, null);
					return;
				}
			}
		}
	}

	public class Transform : Component {
		private Transform parentTransform;
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1f, 1f, 1f);
		public Quaternion rotation;

		public Vector3 position {
			get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
		}

		// Keeps the world position when the parent changes.
		public Transform parent {
			get { return parentTransform; }
			set { Vector3 world = position; parentTransform = value; position = world; }
		}
	}
}
