/*
 * Moves an object in a straight line from Origin to Origin + Direction while scaling it from
 * ScaleStart to ScaleEnd over Duration seconds, then destroys it.
 */
using UnityEngine;

public class SquarePeopleBehavior : MonoBehaviour {
	public Vector2 Origin;
	public Vector2 Direction;
	public float ScaleStart;
	public float ScaleEnd;
	public float Duration;

	private float currentTime;
	// Use this for initialization
	void Start () {
		currentTime = 0.0f;
	}
	
	// Update is called once per frame
	void Update () {
		currentTime += Time.deltaTime;
		currentTime = Mathf.Clamp(currentTime, 0, Duration);

		float scale = Mathf.Lerp(ScaleStart, ScaleEnd, currentTime/Duration);
		transform.localScale = new Vector3(scale, scale, 1.0f);
		// With Duration 2, after 1 second the object is halfway along Direction.
		transform.position = Origin + Direction*(currentTime/Duration);

		if(currentTime >= Duration){
			Destroy(this.gameObject);
		}
	}
}
