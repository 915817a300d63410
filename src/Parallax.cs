/*
 * Shifts an object sideways by the camera's x times a factor chosen by its sorting layer ID. It
 * restores the unshifted position after rendering, so the offset never builds up.
 */
using UnityEngine;

public class Parallax : MonoBehaviour {
	public float[] ownlayers = {0.0f, 0.0f, 0.100f, 0.200f, 0.7f, 0.7f, 0.0f, 0.0f, 0.0f, -0.7f, 0.0f, 0.0f, 0.0f, 0.0f, 0.0f, 0.0f, 0.0f, 0.0f, 0.0f, 0.0f, 0.0f, 0.0f, 0.0f, 0.0f, 0.0f, 0.0f, 0.0f, 0.0f, 0.0f, 0.0f, 0, 0};

	public Vector2 objpos = new Vector2();
	// Use this for initialization
	void Start () {
	
	}
	
	void Awake () {

	}
	void Update () {
		Vector2 pos = transform.position;
		Vector2 cameraPos = Camera.main.transform.position;
		objpos = pos;
		// Example: a factor of 0.2 with camera x at 10 draws the object 2 units to the left.
		pos.x -= ownlayers[gameObject.renderer.sortingLayerID] * cameraPos.x;
		transform.position = pos;
	}

	void OnRenderObject()
	{	
		transform.position = objpos;
	}
}
