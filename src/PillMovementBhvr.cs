using UnityEngine;

public class PillMovementBhvr : MonoBehaviour {
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}


	void OnCollisionEnter2D(Collision2D collision){

		if(collision.gameObject.name=="Ground"){
			// Bounces the pill up each time it hits the object named "Ground".
			rigidbody2D.velocity = new Vector2(0, 4.0f);
		}
	}
}
