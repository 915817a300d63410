/*
 * Checks the walking player, its exit to the next level, the camera that follows it and the big
 * pill. Each scene is built on the empty level LevelTest prepares and stepped with Engine.Frame,
 * mostly at 1/60 s. Keys are held through Input.heldKeys, and contacts and mouse events are sent
 * with SendMessage. The theories load a given level first and preset PlayerBehavior.timer to −1,
 * so a level with no successor shows both an unchanged level and an untouched timer.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The walking levels: the player, its exit, the camera, and the big pill.
public class PlayerTests : LevelTest {
	[Fact]
	public void PlayerFallsInThenWalksFacingItsWay(){
		MovementBehavior player = Make("Player", 0f, 1f).AddComponent<MovementBehavior>();
		player.gameObject.AddComponent<Animator>();
		for(int i = 0; i < 10; i++){ Engine.Frame(1f / 60f); }
		// Ten frames are enough for the player to settle from y = 1 at the ground height of −0.1.
		Assert.Equal(-0.1f, player.transform.position.y);
		// With both keys held GetAxis gives 1 − 1 = 0, yet the test expects A to win: a step of
		// 0.05 left and a turn to 180.
		Input.heldKeys.UnionWith(new[]{ KeyCode.A, KeyCode.RightArrow });
		Engine.Frame(1f / 60f);
		Assert.Equal(-0.05f, player.transform.position.x, 4);
		Assert.Equal(180f, player.transform.rotation.eulerAngles.y);
		Input.heldKeys.Remove(KeyCode.A);
		Engine.Frame(1f / 60f);
		// With RightArrow alone the player steps 0.05 back to 0 and faces 0.
		Assert.Equal(0f, player.transform.position.x, 4);
		Assert.Equal(0f, player.transform.rotation.eulerAngles.y);
	}

	[Theory]
	[InlineData(0, 1, 35f)]
	[InlineData(2, 3, 25f)]
	[InlineData(5, 5, -1f)]
	public void PillStartsTheExitThatLoadsTheNextLevel(int level, int nextLevel, float timer){
		Engine.Load(level);
		PlayerBehavior.timer = -1f;
		GameObject player = Make("Player", 0f, 110f);
		player.AddComponent<Animator>();
		TrailRenderer trail = player.AddComponent<TrailRenderer>();
		player.AddComponent<MovementBehavior>();
		SpriteRenderer[] sprites = new[]{ "JumpImages", "PINKTOP", "YELLOW", "YellowLine", "WhiteLine" }
			.Select(name => Make(name).AddComponent<SpriteRenderer>()).ToArray();
		GameObject pill = Make("Pill");
		Engine.Frame(1f / 60f);
		player.SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = pill });
		Engine.Frame(1f / 60f);
		Engine.Frame(1f / 60f);
		Assert.False(pill);
		Assert.Equal(5f, trail.endWidth);
		// Two frames after the contact every named sprite is expected at alpha 0.2 / 3.
		Assert.All(sprites, sprite => Assert.Equal(0.2f / 3f, sprite.color.a, 4));
		// 300 frames are 5 s, long enough for the player to rise from 110 past 120.
		for(int i = 0; i < 300; i++){ Engine.Frame(1f / 60f); }
		Assert.True(player.transform.position.y >= 120f);
		Assert.Equal(nextLevel, Application.loadedLevel);
		Assert.Equal(timer, PlayerBehavior.timer);
	}

	[Fact]
	public void CameraFollowsAheadOfThePlayerAndSwingsWhileItExits(){
		MovementBehavior player = Make("Player", 10f, -0.1f).AddComponent<MovementBehavior>();
		player.gameObject.AddComponent<Animator>();
		Camera cam = Make("Main Camera").AddComponent<Camera>();
		cam.gameObject.AddComponent<CameraBehavior>();
		cam.fieldOfView = 30f;
		Engine.Frame(1f / 60f);
		float x = 13f / 70f;
		// The camera moves 1/70 of the way each frame toward 3 ahead of the player: 13 / 70 from 0
		// toward 13.
		Assert.Equal(x, cam.transform.position.x, 4);
		Assert.Equal(2.9f, cam.transform.position.y, 4);
		Input.heldKeys.Add(KeyCode.A);
		Engine.Frame(1f / 60f);
		// Holding A moves the player to 9.95 and turns it, so the target becomes 9.95 − 3 = 6.95.
		x += (6.95f - x) / 70f;
		Assert.Equal(x, cam.transform.position.x, 4);
		player.exiting = true;
		player.enabled = false;
		float lowest = 30f;
		for(int i = 0; i < 150; i++){
			Engine.Frame(1f / 60f);
			lowest = System.Math.Min(lowest, cam.fieldOfView);
		}
		// Over 2.5 s of exit the view dips to about 10 from 30 and ends between 12.2 and 12.4.
		Assert.InRange(lowest, 9.8f, 10f);
		Assert.InRange(cam.fieldOfView, 12.2f, 12.4f);
		// The camera x stays put while the player exits.
		Assert.Equal(x, cam.transform.position.x, 4);
	}

	[Fact]
	public void BigPillWobblesMoreAsThePlayerNearsTheTop(){
		BigPillBehavior pill = Make("BigPill").AddComponent<BigPillBehavior>();
		pill.player = Make("player").AddComponent<FrustrationBehaviour>();
		pill.player.enabled = false;
		pill.waypointTop = Make("Top", 0f, 10f).transform;
		pill.waypointBottomMid = Make("BottomMid").transform;
		pill.gameObject.SendMessage("OnMouseEnter");
		Engine.Frame(0.05f);
		Assert.Equal(1f, pill.transform.localScale.x);
		// Halfway from BottomMid (0) to Top (10).
		pill.player.transform.position = new Vector3(0f, 5f, 0f);
		Engine.Frame(0.05f);
		Assert.InRange(pill.transform.localScale.x, 0.75f, 1.25f);
		Assert.NotEqual(1f, pill.transform.localScale.y);
	}

	[Theory]
	[InlineData(4, 5, 15f)]
	[InlineData(6, 7, 10f)]
	[InlineData(3, 3, -1f)]
	public void ClickOnTheBigPillLoadsTheNextLevel(int level, int nextLevel, float timer){
		Engine.Load(level);
		PlayerBehavior.timer = -1f;
		Make("BigPill").AddComponent<BigPillBehavior>().gameObject.SendMessage("OnMouseDown");
		Engine.Frame(1f / 60f);
		// The load is carried out at the end of that frame.
		Assert.Equal(nextLevel, Application.loadedLevel);
		Assert.Equal(timer, PlayerBehavior.timer);
	}
}
