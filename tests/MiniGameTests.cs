/*
 * Drives the mini-game scripts with Engine.Frame and chosen frame lengths, so each expected value
 * can be traced to elapsed seconds. Contacts, triggers and messages such as NextSmoothValues or
 * ActivateMiniGame are delivered by SendMessage before a frame, because the stub detects nothing.
 * Each test builds its own objects on the empty level 0 that LevelTest loads. GameObject.Find
 * returns the first active object of a name in creation order, so tests rename objects they have
 * already counted.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

// The mini-game levels: its camera, zoom trigger, intro, waves, climb and square grid.
public class MiniGameTests : LevelTest {
	[Fact]
	public void MiniGameCameraEasesTowardThePlayerAndSwitchesValues(){
		// The camera starts at (0, 0) and the player is 10 to its right.
		FollowPlayer follow = Make("Main Camera").AddComponent<FollowPlayer>();
		follow.player = Make("player", 10f, 0f);
		follow.smooth2 = 1f;
		follow.Yoffset2 = 4f;
		Engine.Frame(0.5f);
		Assert.Equal(1f, follow.transform.position.x, 4);
		Assert.Equal(1f, follow.transform.position.y, 4);
		follow.gameObject.SendMessage("NextSmoothValues");
		Engine.Frame(0.5f);
		// The switched step matches a lerp with factor smooth2 × 0.5 s = 0.5: x 1 + (10 − 1) × 0.5
		// = 5.5, and y 1 + (4 − 1) × 0.5 = 2.5 toward the player's y plus Yoffset2.
		Assert.Equal(5.5f, follow.transform.position.x, 4);
		Assert.Equal(2.5f, follow.transform.position.y, 4);
	}

	[Fact]
	public void ShakeJittersForItsDurationAndASecondShakeChangesNothing(){
		FollowPlayer follow = Make("Main Camera").AddComponent<FollowPlayer>();
		follow.Shake(1f, 0.5f);
		Engine.Frame(0.5f);
		// Sent while the first shake is still running; if its 5 and 3 took hold, the camera would
		// still be shaking after one second, or could leave ±0.5.
		follow.Shake(5f, 3f);
		Engine.Frame(0.5f);
		Assert.InRange(follow.transform.position.y, -0.5f, 0.5f);
		Assert.False(follow.isShaking);
	}

	[Fact]
	public void ZoomTriggerTweensTheCameraThenSendsItsMessageAndGoes(){
		Camera cam = Make("Main Camera").AddComponent<Camera>();
		FollowPlayer receiver = cam.gameObject.AddComponent<FollowPlayer>();
		receiver.smooth2 = 3f;
		CamTrigger trigger = Make("Trigger").AddComponent<CamTrigger>();
		trigger.camToWatch = cam;
		trigger.sizeStart = 10f;
		trigger.sizeEnd = 20f;
		trigger.delay = 0.5f;
		trigger.message = "NextSmoothValues";
		trigger.messageReceiver = cam.gameObject;
		// The entering collider sits on an object named "player".
		trigger.gameObject.SendMessage("OnTriggerEnter2D", Make("player").AddComponent<Collider2D>());
		Engine.Frame(0.25f);
		// Still the stub camera's default of 5 during the 0.5 s delay.
		Assert.Equal(5f, cam.orthographicSize);
		Engine.Frame(0.25f);
		Engine.Frame(0.25f);
		// 0.75 s in, 0.25 s past the delay: 12.5 is a quarter of the way from 10 to 20.
		Assert.Equal(12.5f, cam.orthographicSize);
		for(int i = 0; i < 4; i++){ Engine.Frame(0.25f); }
		Assert.Equal(20f, cam.orthographicSize);
		// The message makes the receiver take smooth2 as its smooth value.
		Assert.Equal(3f, receiver.smooth);
		// A trigger left at its default is destroyed after one use.
		Assert.False(trigger.gameObject);
	}

	[Fact]
	public void ZoomTriggerIgnoresOthersAndAFlippedReusableOneTweensBack(){
		Camera cam = Make("Main Camera").AddComponent<Camera>();
		CamTrigger trigger = Make("Trigger").AddComponent<CamTrigger>();
		trigger.camToWatch = cam;
		trigger.sizeStart = 10f;
		trigger.sizeEnd = 20f;
		trigger.isFlipped = true;
		trigger.singleUse = false;
		// "Player" differs from "player" only in case, and the test expects this entry to be
		// ignored.
		trigger.gameObject.SendMessage("OnTriggerEnter2D", Make("Player").AddComponent<Collider2D>());
		Engine.Frame(0.25f);
		Assert.Equal(5f, cam.orthographicSize);
		Collider2D player = Make("player").AddComponent<Collider2D>();
		trigger.gameObject.SendMessage("OnTriggerEnter2D", player);
		Engine.Frame(0.25f);
		// No delay is set here: 0.25 s gives 10 + 0.25 × 10 = 12.5.
		Assert.Equal(12.5f, cam.orthographicSize);
		for(int i = 0; i < 4; i++){ Engine.Frame(0.25f); }
		// A second entry after the tween has reached 20; a flipped trigger goes back: 20 − 0.25 ×
		// 10 = 17.5.
		trigger.gameObject.SendMessage("OnTriggerEnter2D", player);
		Engine.Frame(0.25f);
		Assert.Equal(17.5f, cam.orthographicSize);
	}

	[Fact]
	public void IntroShowsItsFramesFreezesThePlayerThenStartsTheMiniGame(){
		FollowPlayer follow = Make("Main Camera").AddComponent<FollowPlayer>();
		follow.gameObject.AddComponent<Camera>();
		SpriteRenderer triangle = Make("BIGTriangle").AddComponent<SpriteRenderer>();
		GameObject player = Make("player");
		PlayerController controller = player.AddComponent<PlayerController>();
		player.AddComponent<Rigidbody2D>().velocity = new Vector2(3f, 3f);
		GameObject scene = Make("Scene");
		scene.AddComponent<SceneBehavior>().camCtrl = follow;
		scene.AddComponent<AudioSource>();
		IntroToMiniGame intro = scene.AddComponent<IntroToMiniGame>();
		// Both scripts start disabled, and the stub runs Start only once a script is enabled.
		intro.enabled = false;
		intro.frames = new List<Sprite>{ new Sprite(), new Sprite(), new Sprite() };
		intro.delays = new List<float>{ 0.5f, 0.5f, 0.5f };
		intro.finalLevelPos = new Vector3(0f, 10f, 0f);
		intro.player = player;
		MiniGame miniGame = scene.AddComponent<MiniGame>();
		miniGame.enabled = false;
		scene.SendMessage("ActivateMiniGame");
		Engine.Frame(0.25f);
		Assert.Same(intro.frames[0], triangle.sprite);
		Assert.True(controller.ignoreInput);
		Assert.Equal(0f, player.rigidbody2D.velocity.x);
		Assert.True(follow.isShaking);
		Assert.Equal(20f, follow.Yoffset);
		Engine.Frame(0.25f);
		Engine.Frame(0.25f);
		Assert.Same(intro.frames[1], triangle.sprite);
		// After 0.75 s the scene object is three quarters of the way to finalLevelPos y = 10.
		Assert.Equal(7.5f, scene.transform.position.y, 4);
		for(int i = 0; i < 5; i++){ Engine.Frame(0.25f); }
		Assert.Same(intro.frames[2], triangle.sprite);
		Assert.True(player.activeSelf);
		// The frames are shown by 2.0 s, but the hand-over comes only in the frame ending at 2.25
		// s, which hides the player and enables MiniGame.
		Engine.Frame(0.25f);
		Assert.False(player.activeSelf);
		Assert.True(miniGame.enabled);
	}

	[Fact]
	public void MiniGameSetsTheLevelUpAndSendsWaves(){
		GameObject player = Make("player", 7f, 7f);
		player.AddComponent<Collider2D>();
		FrustrationBehaviour climb = player.AddComponent<FrustrationBehaviour>();
		climb.enabled = false;
		climb.waypointTop = climb.waypointLeftBottom = climb.waypointRightBottom = Make("Waypoint").transform;
		Make("Main Camera").AddComponent<FollowPlayer>().gameObject.AddComponent<Camera>();
		CamTrigger zoom = Make("Zoom").AddComponent<CamTrigger>();
		GameObject boundary = Make("Boundary");
		boundary.SetActive(false);
		Renderer pill = Make("Pill").AddComponent<Renderer>();
		pill.enabled = false;
		GameObject people = Make("SquarePeople");
		people.AddComponent<SquarePeopleBehavior>().Duration = 10f;
		MiniGame game = Make("Scene").AddComponent<MiniGame>();
		game.player = player;
		game.ZoomToAction = zoom.gameObject;
		game.boundary = boundary;
		game.Pill = pill.gameObject;
		game.SquarePeople = people;
		game.startPoint = Make("Start", 0f, 20f).transform;
		// These end points lie at y = 0, so a wave's Direction.x equals the chosen end point's x;
		// the test accepts only the first three, never 50.
		game.endPoints = new[]{ Make("End", -5f).transform, Make("End").transform, Make("End", 5f).transform, Make("End", 50f).transform };
		Engine.Frame(0.5f);
		Assert.True(boundary.activeSelf);
		Assert.True(zoom.isLocked);
		Assert.Equal(0f, player.transform.position.x);
		Assert.True(climb.enabled);
		Assert.True(pill.enabled);
		GameObject wave = GameObject.Find("SquarePeople(Clone)");
		SquarePeopleBehavior first = wave.GetComponent<SquarePeopleBehavior>();
		Assert.Equal(20f, first.Origin.y);
		Assert.Contains(first.Direction.x, new[]{ -5f, 0f, 5f });
		// Renamed so Find below sees only later waves; this one lives for its 10 s Duration.
		wave.name = "first wave";
		Engine.Frame(1f);
		// No new wave 1 s after the first; one appears by 2 s.
		Assert.Null(GameObject.Find("SquarePeople(Clone)"));
		Engine.Frame(1f);
		Assert.NotNull(GameObject.Find("SquarePeople(Clone)"));
	}

	[Fact]
	public void SquarePeopleMoveAndGrowThenGo(){
		SquarePeopleBehavior people = Make("SquarePeople").AddComponent<SquarePeopleBehavior>();
		people.Direction = new Vector2(10f, 0f);
		people.ScaleStart = 1f;
		people.ScaleEnd = 3f;
		people.Duration = 1f;
		Engine.Frame(0.5f);
		// Linear over the 1 s Duration: half of Direction's 10 and half of the way from 1 to 3.
		Assert.Equal(5f, people.transform.position.x);
		Assert.Equal(2f, people.transform.localScale.x);
		Engine.Frame(0.5f);
		Assert.Equal(10f, people.transform.position.x);
		// Gone at the end of the frame that completes the Duration.
		Assert.False(people.gameObject);
	}

	[Fact]
	public void ClimberShrinksSteersWithinNarrowingBoundsAndIsSetBackBySquares(){
		Input.heldKeys.Add(KeyCode.D);
		FrustrationBehaviour climb = Make("player").AddComponent<FrustrationBehaviour>();
		climb.destinationPos = new Vector3(0f, 30f, 0f);
		climb.duration = 3f;
		climb.waypointLeftBottom = Make("LeftBottom", -4f).transform;
		climb.waypointRightBottom = Make("RightBottom", 4f).transform;
		climb.waypointTop = Make("Top", 0f, 30f).transform;
		FollowPlayer follow = Make("Main Camera").AddComponent<FollowPlayer>();
		follow.gameObject.AddComponent<Camera>();
		Engine.Frame(0.5f);
		Engine.Frame(0.5f);
		Assert.Equal(1f, climb.transform.position.x, 4);
		// One of the 3 s gone, and y is a third of the way to 30.
		Assert.Equal(10f, climb.transform.position.y, 4);
		Assert.Equal(14f / 3f, climb.transform.localScale.x, 4);
		Assert.Equal(25f, follow.transform.position.y, 4);
		Engine.Frame(0.5f);
		Assert.Equal(5f / 3f, climb.transform.position.x, 4);
		climb.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = Make("Square 3") });
		Engine.Frame(0.5f);
		// 2 s in, this pace would give 20; after the contact with "Square 3" the test expects 18.
		Assert.Equal(18f, climb.transform.position.y, 4);
	}

	[Fact]
	public void SquareGridFillsRowsAndColumnsUnderTheManager(){
		GameObject prefab = Make("Square");
		prefab.transform.localScale = new Vector3(2f, 2f, 1f);
		SqManagerController manager = Make("Manager", 10f).AddComponent<SqManagerController>();
		manager.GameRows = 2;
		manager.GameCols = 3;
		manager.Offset = new Vector2(0.5f, 0.25f);
		manager.prefabSquareEnemy = prefab;
		manager.TopRightGenStart = new Vector3(1f, 1f, 0f);
		Engine.Frame(1f / 60f);
		for(int k = 0; k < 6; k++){
			// Clones come back in creation order, row by row: k % 3 is the column and k / 3 the
			// row.
			Transform square = GameObject.Find("Square(Clone)").transform;
			Assert.Same(manager.transform, square.parent);
			// Spacing is the prefab scale plus Offset: x = 10 + 1 + column × (2 + 0.5), y = 1 −
			// row × (2 + 0.25); k = 4 gives (13.5, −1.25).
			Assert.Equal(11f + k % 3 * 2.5f, square.position.x, 4);
			Assert.Equal(1f - k / 3 * 2.25f, square.position.y, 4);
			square.gameObject.name = "counted";
		}
		Assert.Null(GameObject.Find("Square(Clone)"));
	}
}
