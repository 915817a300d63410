/*
 * Plays a frame-by-frame intro on the object named BIGTriangle before the mini game. Start freezes
 * the player and starts a camera shake and audio. Each Update advances frames after their delays,
 * raises the camera offset and moves this object toward finalLevelPos. After the last frame it
 * disables itself and the player and enables MiniGame.
 */
using UnityEngine;
using System.Collections.Generic;

public class IntroToMiniGame : MonoBehaviour {
	public List<Sprite> frames;
	public List<float> delays;
	public Vector3 finalLevelPos;
	public Vector3 finalLevelScale;
	public GameObject player;
	public float camShakeIntensity = 0.1f;
	private float currentTime;
	private int currentFrame;
	private float totalDuration;
	private float totalTime;
	private Vector3 originalPos;
	private Vector3 originalScale;

	GameObject bigTriangle;
	public float cameraInc = 10.0f;

	// Use this for initialization
	void Start () {
		originalPos = this.transform.position;
		originalScale = this.transform.localScale;
		currentTime = 0.0f;
		totalTime = 0.0f;
		bigTriangle = GameObject.Find("BIGTriangle");
		bigTriangle.GetComponent<SpriteRenderer>().sprite = frames[0];
		// Sums the delays of every frame except the last. delays needs at least frames.Count
		// entries, and there must be at least two frames for the shake length below.
		for(int i = 0; i < frames.Count - 1; i++){
			totalDuration += delays[i];
		}
		// Shakes for the sum minus the second-to-last delay: delays 1, 2 and 3 over four frames
		// give 6 - 3 = 3 seconds.
		Camera.main.GetComponent<FollowPlayer>().Shake(totalDuration - delays[frames.Count - 2], camShakeIntensity);
		player.GetComponent<PlayerController>().ignoreInput = true;
		player.rigidbody2D.velocity = new Vector2(0, 0);
		audio.Play();
	}
	
	// Update is called once per frame
	void Update () {
		currentTime += Time.deltaTime;
		totalTime += Time.deltaTime; 
		totalTime = Mathf.Clamp(totalTime, 0.0f, totalDuration);
		// Each frame is held for its own delays entry, and the counter then restarts.
		if(currentTime > delays[currentFrame]){
			if(++currentFrame == frames.Count){

				this.enabled = false; //Evil fix
				if(player != null){
					player.SetActive(false);
				}
				gameObject.GetComponent<MiniGame>().enabled = true; 
				return;
			}	
			bigTriangle.GetComponent<SpriteRenderer>().sprite = frames[currentFrame];
			currentTime = 0.0f;
		}

		//Camera moving code
		Camera.main.GetComponent<FollowPlayer> ().Yoffset += cameraInc;
		
		// totalTime is clamped to totalDuration, so the move ends exactly at finalLevelPos.
		this.transform.position = Vector3.Lerp(originalPos, finalLevelPos, totalTime/totalDuration);
		
	}
}
