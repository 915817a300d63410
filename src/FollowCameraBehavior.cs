/*
 * Each physics step, places this object at the main camera's x and y with z fixed at 10, and skips
 * the step if no object named "Main Camera" exists.
 */
using UnityEngine;

public class FollowCameraBehavior : MonoBehaviour {
	Vector3 posRespectCam;
	// Use this for initialization
	void Start () {
		posRespectCam = transform.position;
	}
	
	void FixedUpdate () {
		GameObject cam = GameObject.Find ("Main Camera");

		if(!cam){
			return;
		}
		Transform camTransform = cam.GetComponent<Transform>();
		
		transform.position = new Vector3(camTransform.position.x, camTransform.position.y, 10.0f);
	}
}
