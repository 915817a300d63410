/*
 * Each physics step, keeps this object 20 units below the main camera at z 10, looking the camera
 * up by name every step.
 */
using UnityEngine;

public class FollowCameraLowBehavior : MonoBehaviour {
	Vector3 posRespectCam;
	// Use this for initialization
	void Start () {
		posRespectCam = transform.position;
	}
	
	void FixedUpdate () {
		GameObject cam = GameObject.Find ("Main Camera");
		Transform camTransform = cam.GetComponent<Transform>();
		
		transform.position = new Vector3(camTransform.position.x, camTransform.position.y - 20.0f, 10.0f);
	}
}
