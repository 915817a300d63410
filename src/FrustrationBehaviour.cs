/*
 * Drives the player in the mini game. Over duration seconds it shrinks from StartSize to EndSize
 * and slides toward destinationPos. Horizontal input adds a sideways offset, kept between edges
 * that narrow toward waypointTop. Start points the main camera's FollowPlayer at this object, and
 * each hit on a Square sets progress back.
 */
using UnityEngine;

public class FrustrationBehaviour : MonoBehaviour {
	public Vector3 originalPos;
	public Vector3 destinationPos;
	
	public GameObject Pill;
	public float StartSize = 6f;
	public float EndSize = 2f;
	public float speed = 2f;
	public float maxSpeed = 2f;
	public float duration = 25f;

	public Transform waypointTop, waypointLeftBottom, waypointRightBottom;

	private float minOffset, maxOffset;
	private float currentTime;
	private float deltaMove;
	Animator anim;
	// Use this for initialization
	void Start () {
		anim = GetComponent<Animator>();
		originalPos = this.transform.position;
		currentTime = 0.0f;
		Camera.main.GetComponent<FollowPlayer>().smooth = 10.0f;
		Camera.main.GetComponent<FollowPlayer>().Yoffset = 15.0f;
		Camera.main.GetComponent<FollowPlayer> ().player = this.gameObject;


	}
	
	// Update is called once per frame
	void Update () {
		currentTime += Time.deltaTime;
		// A collision that drops currentTime below zero is clamped back on the next frame, and
		// progress stops at duration.
		currentTime = Mathf.Clamp(currentTime, 0, duration);
		
		float size = Mathf.Lerp(StartSize, EndSize, currentTime/duration);
		transform.localScale = new Vector3(size, size, 1.0f);
		transform.position = Vector3.Lerp(originalPos, destinationPos, currentTime/duration);
		transform.position += new Vector3 (deltaMove, 0, 0);
		Vector3 minPos = Vector3.Lerp(waypointLeftBottom.position, waypointTop.position, currentTime/duration);
		Vector3 maxPos = Vector3.Lerp(waypointRightBottom.position, waypointTop.position, currentTime/duration);
		// These bounds are measured after deltaMove is applied, and FixedUpdate then uses them to
		// clamp deltaMove.
		minOffset = (minPos - transform.position).x;
		maxOffset =  (maxPos- transform.position).x;
	}
	void FixedUpdate(){
		float moveHorizontal = Input.GetAxis("Horizontal");
		// The offset grows by speed units for each second of full input.
		deltaMove += moveHorizontal * speed * Time.deltaTime;
		deltaMove = Mathf.Clamp (deltaMove, minOffset, maxOffset);

	}

	void OnCollisionEnter2D(Collision2D other){
		if(other.gameObject.name.Contains("Square")){
			// Each Square hit rewinds one fifteenth of duration, so 25 seconds gives about 1.67
			// seconds.
			currentTime -= duration/15.0f;
		}else if(other.gameObject.name == "Pill"){


		}
	}
}
