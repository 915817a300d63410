/*
 * Makes a pill jitter its scale while the mouse hovers over it, more strongly as the player nears
 * waypointTop. A click sets the shared timer and loads the next scene, but only from two specific
 * scenes.
 */
using UnityEngine;

public class BigPillBehavior : MonoBehaviour {
	public float excitement = 0.5f;
	private float dir = 1.0f;
	private bool canFizz = false;
	private Vector3 originalPos;
	private Vector3 originalScale;
	public FrustrationBehaviour player;
	public Transform waypointTop, waypointBottomMid;
	
	private float ct = 0.0f;
	// Use this for initialization
	void Start () {
		originalPos = this.transform.position;
		originalScale = this.transform.localScale;
	}
	
	// Update is called once per frame
	void Update () {
		if(canFizz){
			float dTotal = (waypointTop.position - waypointBottomMid.position).magnitude;
			float dremaining = (waypointTop.position - player.transform.position).magnitude;
			// d is the share of the bottom-to-top waypoint distance the player has covered: 0 when
			// the player is as far from the top as the bottom waypoint is, and 1 at the top.
			float d = 1.0f - dremaining/dTotal;
			ct += Time.deltaTime;
			if(ct>0.1f){dir *= -1.0f;}
			Debug.Log(ct);
			transform.localScale = new Vector3(originalScale.x + dir*excitement*d*Random.Range(-1.0f,1.0f),
			                                   originalScale.y + dir*excitement*d*Random.Range(-1.0f,1.0f),
			                                   originalScale.z);

		}
	}
	void OnMouseEnter(){
		canFizz = true;
	}
	void OnMouseExit(){
		canFizz = false;
	}

	void OnMouseDown(){
		// Only scene indices 4 and 6 react, and each sets the timer before loading the following
		// scene.
		int level = Application.loadedLevel;
		if(level == 4){
			PlayerBehavior.timer = 15f;
			Application.LoadLevel(5);

		}else if(level == 6){
			PlayerBehavior.timer = 10f;
			Application.LoadLevel(7);


		}

	}
}
