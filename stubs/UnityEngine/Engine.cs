// Stand-in for the Unity engine: time, input, levels and the frame loop, the engine's own part.
// The host (example/, tests/) holds keys down and delivers contacts and mouse events by SendMessage.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public enum KeyCode { A, D, LeftArrow, RightArrow }

	public enum PrimitiveType { Quad }

	public static class Time {
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
	}

	public static class Random {
		private static readonly System.Random source = new System.Random();

		public static int Range(int min, int max){ return source.Next(min, max); }
		public static float Range(float min, float max){ return min + (float)source.NextDouble() * (max - min); }
	}

	public static class Debug {
		public static void Log(object message){ System.Console.WriteLine(message); }
	}

	public static class Input {
		// The keyboard's part: the keys that the host holds down.
		public static readonly HashSet<KeyCode> heldKeys = new HashSet<KeyCode>();

		public static bool GetKey(KeyCode key){ return heldKeys.Contains(key); }

		public static float GetAxis(string axisName){
			if(axisName != "Horizontal"){ return 0f; }
			float right = GetKey(KeyCode.D) || GetKey(KeyCode.RightArrow) ? 1f : 0f;
			float left = GetKey(KeyCode.A) || GetKey(KeyCode.LeftArrow) ? 1f : 0f;
			return right - left;
		}
	}

	public static class Application {
		internal static int levelToLoad = -1;
		public static int loadedLevel { get; internal set; }

		// Happens at the end of the frame; there are no level files, so the new level starts empty.
		public static void LoadLevel(int index){ levelToLoad = index; }
	}

	public static class Engine {
		internal static readonly List<GameObject> toDestroy = new List<GameObject>();

		// Unloads every object and makes `level` the loaded one, empty.
		public static void Load(int level){
			foreach(GameObject obj in GameObject.scene){ obj.destroyed = true; }
			GameObject.scene.Clear();
			toDestroy.Clear();
			Application.levelToLoad = -1;
			Application.loadedLevel = level;
		}

		// One frame of the given length.
		public static void Frame(float deltaTime){
			Time.deltaTime = deltaTime;
			Time.time += deltaTime;
			StartNew();
			Send("FixedUpdate");
			foreach(GameObject obj in GameObject.scene.Where(obj => obj.activeSelf && obj.rigidbody2D != null)){
				obj.transform.position += (Vector3)(obj.rigidbody2D.velocity * deltaTime);
			}
			StartNew();
			Send("Update");
			Send("OnRenderObject");
			foreach(GameObject obj in toDestroy){ obj.destroyed = true; GameObject.scene.Remove(obj); }
			toDestroy.Clear();
			if(Application.levelToLoad >= 0){ Load(Application.levelToLoad); }
		}

		private static List<MonoBehaviour> Scripts(){
			return GameObject.scene.Where(obj => obj.activeSelf).SelectMany(obj => obj.components).OfType<MonoBehaviour>().ToList();
		}

		private static bool Runs(MonoBehaviour script){
			return script.enabled && script.gameObject.activeSelf;
		}

		// Start comes once, before a script's first update, also for a script enabled later.
		private static void StartNew(){
			foreach(MonoBehaviour script in Scripts()){
				if(Runs(script) && !script.started){ script.started = true; script.Call("Start", null); }
			}
		}

		private static void Send(string message){
			foreach(MonoBehaviour script in Scripts()){
				if(Runs(script) && script.started){ script.Call(message, null); }
			}
		}
	}
}
