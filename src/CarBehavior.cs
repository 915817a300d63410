using UnityEngine;

public class CarBehavior : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Moves a fixed 0.1 per frame, so speed depends on frame rate; wraps from -60 back to 60.
		float x = transform.position.x - 0.1f;
		if(x < -60.0f){
			x = 60.0f;
		}
		Vector3 newPos = new Vector3(x, transform.position.y, transform.position.z);
		transform.position = newPos;
	}
}
