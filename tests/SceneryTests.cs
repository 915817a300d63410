/*
 * Checks the bad guys, clouds, cars, citizens, backdrops, parallax, effects and the bouncing pill,
 * each on its own on the empty level LevelTest loads. Frames are stepped with Engine.Frame, and
 * positions, velocities and layers are read right after, so the expected values follow from the
 * frame length. For example, one 1/60 s frame moves the car 0.1 to the left.
 */
using UnityEngine;
using Xunit;

// The bad guys, the sky and street, the backdrops and the effects.
public class SceneryTests : LevelTest {
	[Theory]
	[InlineData(3f, -10f * 9f * 1.6532f * 0.05f * 0.05f)]
	[InlineData(11f, 0f)]
	public void BadGuyFacesThePlayerAndPushesAwayOnlyInsideItsRadius(float playerY, float velocityY){
		Make("player", 0f, playerY);
		BadGuyController badGuy = Make("BadGuy").AddComponent<BadGuyController>();
		badGuy.gameObject.AddComponent<Rigidbody2D>();
		// The player is straight above, so facing it means a z angle of 90.
		Engine.Frame(0.05f);
		Assert.Equal(90f, badGuy.transform.rotation.eulerAngles.z, 3);
		// At 3 units the expected y velocity is negative, away from the player; at 11 it stays 0.
		Assert.Equal(velocityY, badGuy.rigidbody2D.velocity.y, 4);
	}

	[Fact]
	public void TheBadGuyDropsOnePillOnceActiveAndNear(){
		Make("player", 0f, 5f);
		THEBadGuy badGuy = Make("THEBadGuy").AddComponent<THEBadGuy>();
		badGuy.privateRadius = 3f;
		badGuy.Pill = Make("Pill", 9f, 9f);
		Engine.Frame(0.05f);
		Assert.Null(GameObject.Find("Pill(Clone)"));
		// Before this message no pill is dropped; after it one clone appears and the script
		// disables itself, so no second one follows.
		badGuy.gameObject.SendMessage("ActivateActor");
		Engine.Frame(0.05f);
		Assert.NotNull(GameObject.Find("Pill(Clone)"));
		Assert.False(badGuy.enabled);
	}

	[Fact]
	public void TheBadGuyThrowsAQuadWhereItHasNoPill(){
		Make("player", 0f, 5f);
		THEBadGuy badGuy = Make("THEBadGuy", 0f, 1f).AddComponent<THEBadGuy>();
		badGuy.privateRadius = 3f;
		badGuy.gameObject.SendMessage("ActivateActor");
		Engine.Frame(0.05f);
		Rigidbody2D quad = GameObject.Find("Quad").rigidbody2D;
		Assert.Equal(1f, quad.transform.position.y);
		// With no Pill set the drop is a "Quad" primitive, placed at the bad guy's y of 1 and
		// given a y velocity of 400.
		Assert.Equal(400f, quad.velocity.y);
	}

	[Fact]
	public void CloudsDriftAndWrapCarsWrapAndCitizensWalkLeft(){
		CloudBehavior cloud = Make("Cloud", 799f, -5f).AddComponent<CloudBehavior>();
		cloud.vel = new Vector2(3f, 1f);
		CarBehavior car = Make("Car", -59.85f, 2f).AddComponent<CarBehavior>();
		CitizenBahevior citizen = Make("Citizen", 5f, 1f).AddComponent<CitizenBahevior>();
		Engine.Frame(1f / 60f);
		Assert.Equal(801f, cloud.transform.position.x);
		// x advances by 2 per frame; y at −5 is lifted by 800.
		Assert.Equal(795f, cloud.transform.position.y);
		Assert.Equal(-59.95f, car.transform.position.x, 3);
		Assert.Equal(4.97f, citizen.transform.position.x, 3);
		Engine.Frame(1f / 60f);
		Assert.Equal(3f, cloud.transform.position.x);
		// 801 + 2 − 800 = 3 for the cloud; the car passes −60 and wraps to 60, keeping y = 2.
		Assert.Equal(60f, car.transform.position.x);
		Assert.Equal(2f, car.transform.position.y);
		// The citizen steps 0.03 left per frame.
		Assert.Equal(4.94f, citizen.transform.position.x, 3);
	}

	[Fact]
	public void BackdropsArePinnedToTheMainCamera(){
		Make("Main Camera", 5f, 7f);
		Transform sky = Make("Sky").AddComponent<FollowCameraBehavior>().transform;
		Transform street = Make("Street").AddComponent<FollowCameraLowBehavior>().transform;
		Engine.Frame(1f / 60f);
		Assert.Equal(new[]{ 5f, 7f, 10f }, new[]{ sky.position.x, sky.position.y, sky.position.z });
		// Both keep the camera's x with z = 10; the street sits 20 below the camera.
		Assert.Equal(new[]{ 5f, -13f, 10f }, new[]{ street.position.x, street.position.y, street.position.z });
	}

	// Sees where its object stands after the updates, while it is drawn.
	class Probe : MonoBehaviour {
		public Vector3 seen;
		void Update(){ seen = transform.position; }
	}

	[Fact]
	public void ParallaxShiftsByItsLayerWhileDrawn(){
		Make("Main Camera", 50f).AddComponent<Camera>();
		GameObject hills = Make("Hills", 100f, 5f);
		hills.AddComponent<Renderer>().sortingLayerID = 3;
		hills.AddComponent<Parallax>();
		// Added after Parallax, so in the stub's Update pass it runs after Parallax's script on
		// the same object.
		Probe probe = hills.AddComponent<Probe>();
		Engine.Frame(1f / 60f);
		// Seen at 90, 10 nearer the camera at 50 during the frame, and back at 100 once the frame
		// ends.
		Assert.Equal(90f, probe.seen.x, 4);
		Assert.Equal(100f, hills.transform.position.x);
	}

	[Fact]
	public void ExplosionGoesWhenItsParticlesStopAndLayerSortSetsTheLayer(){
		ParticleSystem particles = Make("Explosion").AddComponent<ParticleSystem>();
		particles.duration = 1f;
		particles.gameObject.AddComponent<ExplosionBehavior>();
		GameObject smoke = Make("Smoke");
		smoke.AddComponent<ParticleSystem>();
		smoke.AddComponent<Renderer>();
		smoke.AddComponent<LayerSortBehavior>().layer = 7;
		Engine.Frame(0.5f);
		Engine.Frame(0.5f);
		Assert.True(particles.gameObject);
		Assert.Equal(7, smoke.renderer.sortingLayerID);
		// The 0.6 s frame takes the total past the 1 s duration, and the explosion is destroyed at
		// that frame's end.
		Engine.Frame(0.6f);
		Assert.False(particles.gameObject);
	}

	[Fact]
	public void PillBouncesOffTheGround(){
		Rigidbody2D pill = Make("Pill").AddComponent<Rigidbody2D>();
		pill.gameObject.AddComponent<PillMovementBhvr>();
		pill.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = Make("Ground") });
		Engine.Frame(0.5f);
		// The frame moves a body by velocity × time, so rising 2 in 0.5 s means a y velocity of 4
		// by then.
		Assert.Equal(2f, pill.transform.position.y);
	}
}
