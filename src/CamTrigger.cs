/*
 * Tweens a camera's orthographic size from sizeStart to sizeEnd after a delay once the player
 * enters this trigger, then can send a message and destroy itself. With isFlipped, every second
 * run plays the tween in reverse, because direction flips each time a tween finishes.
 */
using UnityEngine;

public class CamTrigger : MonoBehaviour {
	public float sizeStart = 25f;
	public float sizeEnd = 25f;
	public float duration = 1.0f;
	public float delay = 0.0f;
	public bool isFlipped = false;
	public bool isLocked = false;
	public bool singleUse = true;
	
	public Camera camToWatch = null;
	public string message;
	public object messageValue;
	public GameObject messageReceiver;
	
	private float tweenElapsed;
	private float direction;
	
	// Use this for initialization
	void Start () {
		tweenElapsed = 0f;
		direction = 1f;
	}
	
	// Update is called once per frame
	void Update () {
		if(isLocked && camToWatch != null){
			tweenElapsed += Time.deltaTime;
			
			if(tweenElapsed < delay){return;}
			
			float fromSize;
			float toSize;
			
			// direction starts at 1, so the first run always goes from sizeStart to sizeEnd.
			if(isFlipped && direction < 0f){
				fromSize = sizeEnd;
				toSize = sizeStart;
			}else{
				toSize = sizeEnd;
				fromSize = sizeStart;
			}
			
			if(tweenElapsed - delay > duration){
				tweenElapsed = duration;
				isLocked = false;
				direction *= -1f;
				camToWatch.orthographicSize = Mathf.Lerp(fromSize,toSize, 1f);
				if(messageReceiver != null){
					messageReceiver.SendMessage(message,messageValue);
				}
				if(singleUse){
					Destroy(gameObject);
				}
			}else{
				// Example: delay 0.5, duration 1 and tweenElapsed 1.0 give t = 0.5, halfway
				// between the two sizes.
				camToWatch.orthographicSize = Mathf.Lerp(fromSize,toSize, (tweenElapsed-delay) / duration);
			}
		}
	}
	
	public void OnTriggerEnter2D(Collider2D other){
		if(other.gameObject.name == "player"){
			// Re-entering while a tween runs keeps its progress instead of restarting it.
			if(isLocked == false){
				tweenElapsed = 0f;
			}
			isLocked = true;
		}
	}
}
