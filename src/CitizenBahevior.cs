using UnityEngine;

public class CitizenBahevior : MonoBehaviour {
	bool goingRight;
	// Use this for initialization
	void Start () {
		goingRight = false;
	}
	
	// Update is called once per frame
	void Update () {
		Vector2 newPos = new Vector2(transform.position.x, transform.position.y);
		if (goingRight) {
			newPos.x = newPos.x + 0.03f;
		}
		else {
			newPos.x = newPos.x - 0.03f;
		}
		transform.position = newPos;

	}
}
