/*
 * Controls the player in the side-scrolling scenes. It first drops the player to ground height,
 * then moves it left or right on A/D or the arrow keys. After the player touches the Pill, it runs
 * an exit sequence: the trail widens, named sprites fade in, the player rises off screen and the
 * next scene loads. CameraBehavior reads the exiting and lookingRight flags.
 */
using UnityEngine;

public class MovementBehavior : MonoBehaviour 
{
	private static class Constants {
		public const float X_MOV = 0.05f;
		public const float JUMP = 2f;
	}
	
	public bool exiting; 
	public bool lookingRight; 
	public Animator animator;
	public GameObject particles;
	public GameObject goUP;
	public float nextStep;
	public int counter;
	// Use this for initialization
	void Start () 
	{
		lookingRight = true;
		animator = GetComponent<Animator> ();
		exiting = false;
		nextStep = 0.008f;
		counter = 100;
		animator.SetBool("falling_",true);
	}
	
	// Update is called once per frame
	void Update () 
	{ 
		if(!exiting) {
			// The falling_ animator flag doubles as state: Fall clears it when ground height is
			// reached, and only after that is input read.
			if(animator.GetBool("falling_")) {
				Fall ();
			} 
			else {
				animator.SetBool("falling_", false);
				CheckInput();
			}
		} 
		else {
			Exit();
		}
	}
	void OnCollisionEnter2D(Collision2D collision){
		
		// Touching the pill removes it and switches every later Update to Exit.
		if(collision.gameObject.name=="Pill"){
			Destroy(collision.gameObject);
			exiting = true;
			animator.SetBool("Walking",false);
		}
		
	}
	
	private void Fall() {
		float yPos = transform.position.y;
		yPos -= 0.2f;
		// Drops 0.2 per frame and snaps to -0.1, which serves as ground height.
		if (yPos < -0.1f) {
			yPos = -0.1f;
			animator.SetBool("falling_",false);
		}
		Vector3 newPos = new Vector3 (transform.position.x, yPos, transform.position.z);
		transform.position = newPos;
	}

	private void Exit()
	{
		Vector3 pos = transform.position;

		TrailRenderer trail = GetComponent<TrailRenderer> ();

		trail.startWidth = 0.1f;
		trail.endWidth = 5.0f;

		// Trail time grows by 0.2 per frame until it reaches 3, and trail.time / 3 is used as
		// alpha for the five named sprites, so at trail time 1.5 they are half visible.
		if(trail.time < 3) { 
			GameObject.Find("JumpImages").GetComponent<SpriteRenderer>().color = new Color(1.0f, 1.0f, 1.0f, trail.time/3.0f);
			GameObject.Find("PINKTOP").GetComponent<SpriteRenderer>().color = new Color(1.0f, 1.0f, 1.0f, trail.time/3.0f);
			GameObject.Find("YELLOW").GetComponent<SpriteRenderer>().color = new Color(1.0f, 1.0f, 1.0f, trail.time/3.0f);
			GameObject.Find("YellowLine").GetComponent<SpriteRenderer>().color = new Color(1.0f, 1.0f, 1.0f, trail.time/3.0f);
			GameObject.Find("WhiteLine").GetComponent<SpriteRenderer>().color = new Color(1.0f, 1.0f, 1.0f, trail.time/3.0f);
			

			trail.time += 0.2f;
		} 
		// Counter starts at 100, so the player first rises 0.008 per frame for about 100 frames.
		// Once counter drops below zero, it turns 90 degrees, plays the exit animation and rises
		// 0.02 faster each frame until y reaches 120.
		if (pos.y < 120) {
			if(counter < 0)
			{
				transform.rotation = Quaternion.Euler (0f, 0f, 90.0f);
				animator.SetBool ("exit_", true);
				nextStep+= 0.02f;
			}
			counter--;
			pos.y = pos.y+ nextStep;
			transform.position = pos;
		} 
		else
		{
			// Only scene indices 0 and 2 advance, and each sets the timer before loading.
			int level = Application.loadedLevel;
			if(level == 0){
				PlayerBehavior.timer = 35f;
				Application.LoadLevel(1);
			}else if (level ==  2) {
				PlayerBehavior.timer =25f;
				Application.LoadLevel(3);
				
			}
		}
	}
	
	private void CheckInput(){
		Vector2 newPos = new Vector2(transform.position.x, transform.position.y);
		// Facing left is a y rotation of 180 and facing right is 0, applied only when the facing
		// changes.
		Vector3 left = new Vector3 (0.0f, 180.0f, 0.0f);
		Vector3 right = new Vector3 (0.0f, 0.0f, 0.0f);
		if(Input.GetKey(KeyCode.A) || Input.GetKey(KeyCode.LeftArrow)) {
			newPos.x = newPos.x - Constants.X_MOV;
			transform.position = newPos;
			
			if(lookingRight) {
				lookingRight = false;
				transform.rotation = Quaternion.Euler (left);
			}
			animator.SetBool("Walking", true);
		}
		else if(Input.GetKey(KeyCode.D) || Input.GetKey(KeyCode.RightArrow)) {
			newPos.x = newPos.x + Constants.X_MOV;
			transform.position = newPos;
			
			if(!lookingRight) {
				lookingRight = true;
				transform.rotation = Quaternion.Euler (right);
			}
			animator.SetBool("Walking", true);

		}
		else {
			animator.SetBool("Walking", false);
		}
	}
}
