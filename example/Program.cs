// The start: does the engine's part of loading level 0 (its objects, the keyboard and the physics'
// contacts) and plays it through the game's scripts until the exit loads level 1.
using UnityEngine;

/// <summary>
/// Plays level 0 headless: it builds the level's objects, holds the right arrow, hands over the
/// pill contact, then steps 1/60 s frames until a level change.
/// </summary>
static class Program {
	static GameObject Make(string name, float x, float y){
		GameObject obj = new GameObject(name);
		obj.transform.position = new Vector3(x, y, 0f);
		return obj;
	}

	static void Main(){
		// Empties the scene and clears any pending level change, so only the objects made below
		// take part.
		Engine.Load(0);
		GameObject cam = Make("Main Camera", 0f, 3f);
		// 30 instead of the stub camera's default of 60.
		cam.AddComponent<Camera>().fieldOfView = 30f;
		cam.AddComponent<CameraBehavior>();
		GameObject player = Make("Player", 0f, 5f);
		player.AddComponent<Animator>();
		player.AddComponent<TrailRenderer>().time = 0f;
		player.AddComponent<MovementBehavior>();
		// The pill is 6 to the right of the player, so the contact check below fires once the
		// player reaches x = 5.5.
		GameObject pill = Make("Pill", 6f, -0.1f);
		pill.AddComponent<Rigidbody2D>();
		pill.AddComponent<PillMovementBhvr>();
		Make("Ground", 0f, -1f);
		// The tests expect the player's exit to fade the alpha of sprites with these names.
		foreach(string name in new[]{ "JumpImages", "PINKTOP", "YELLOW", "YellowLine", "WhiteLine" }){
			Make(name, 0f, 60f).AddComponent<SpriteRenderer>().sprite = new Sprite();
		}
		GameObject cloud = Make("Cloud", 100f, 300f);
		cloud.AddComponent<CloudBehavior>().vel = new Vector2(0.5f, 0f);
		GameObject car = Make("Car", 30f, -1f);
		car.AddComponent<CarBehavior>();
		GameObject citizen = Make("Citizen", 10f, -0.5f);
		citizen.AddComponent<CitizenBahevior>();

		Input.heldKeys.Add(KeyCode.RightArrow);
		// Loading happens at the end of Engine.Frame, so the loop stops right after the frame that
		// loads level 1.
		for(int frame = 0; Application.loadedLevel == 0; frame++){
			// The stub detects no collisions, so the contact is sent here; `pill` turns false once
			// the pill is destroyed at a frame's end, which stops the sends.
			if(pill && player.transform.position.x >= pill.transform.position.x - 0.5f){
				player.SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = pill });
				Input.heldKeys.Clear();
			}
			Engine.Frame(1f / 60f);
			// One line per 60 frames, that is per simulated second.
			if(frame % 60 == 0){
				Vector3 at = player.transform.position;
				System.Console.WriteLine("t {0,4:0.0}s  player ({1,6:0.00}, {2,7:0.00})  camera x {3,6:0.00} fov {4,5:0.0}  cloud x {5,6:0.0}  car x {6,5:0.0}  citizen x {7,5:0.00}",
					Time.time, at.x, at.y, cam.transform.position.x, cam.GetComponent<Camera>().fieldOfView,
					cloud.transform.position.x, car.transform.position.x, citizen.transform.position.x);
			}
		}
		// From the exit test's data, leaving level 0 gives level 1 and a timer of 35.
		System.Console.WriteLine("level {0} loaded, timer {1}", Application.loadedLevel, PlayerBehavior.timer);
	}
}
