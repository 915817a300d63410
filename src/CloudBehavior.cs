/*
 * Drifts a cloud horizontally by vel.x units per frame and wraps its position into the 0 to 800
 * range on both axes, so it reappears on the opposite side.
 */
using UnityEngine;

public class CloudBehavior : MonoBehaviour {

	public Vector2 vel;

	void Start () {
		// Caps each axis at 2.
		if (vel.x > 2.0f) {
			vel = new Vector2(2.0f, vel.y);
		}
		if (vel.y > 2.0f) {
			vel = new Vector2(vel.x, 2.0f);
		}
	}
	
	void Update () {
		// Wrapping runs before the move, so a cloud can sit just past an edge for one frame.
		if(transform.position.x < 0) {
			transform.position = new Vector3(transform.position.x + 800, transform.position.y, transform.position.z);
		}
		else if(transform.position.x > 800) {
			transform.position = new Vector3(transform.position.x - 800, transform.position.y, transform.position.z);
		}

		if(transform.position.y < 0) {
			transform.position = new Vector3(transform.position.x, transform.position.y + 800, transform.position.z);
		}
		else if(transform.position.y > 800) {
			transform.position = new Vector3(transform.position.x, transform.position.y - 800, transform.position.z);
		}

		transform.position = new Vector3(transform.position.x + vel.x , transform.position.y, transform.position.z);
	}
}
