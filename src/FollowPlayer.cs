/*
 * Moves the camera smoothly toward a point Yoffset above the player. While a shake is active, it
 * replaces that position with random jitter around originalPos for shakeDuration seconds.
 */
using UnityEngine;

public class FollowPlayer : MonoBehaviour {
	public GameObject player;
	public float smooth = 0.2f;
	public float Yoffset = 10.0f;
	public float smooth2 = 0.2f;
	public float Yoffset2 = 10.0f;
	public float shakeIntensity = 1f;

	public float shakeDuration = 0.3f;
	public float shakeTime;
	public bool isShaking = false;
	public Vector3 originalPos;
	
	void Start(){
		originalPos = transform.position;
	}

	/// <summary>
	/// Swaps in the second pair of follow settings.
	/// </summary>
	public void NextSmoothValues(){
		smooth = smooth2;
		Yoffset = Yoffset2;
	}
	
	// Update is called once per frame
	void Update () {
		if (player != null) {
			Transform target = player.transform;

			// Lerping by deltaTime*smooth closes a fixed fraction of the gap per frame: smooth 0.2
			// at 60 fps covers about 0.3% of it.
			transform.position = Vector3.Lerp (transform.position, new Vector3 (target.position.x, target.position.y + Yoffset, transform.position.z), Time.deltaTime * smooth);
		}
		
		if(isShaking){
			transform.position = new Vector3(originalPos.x + Random.Range(-1.0f, 1.0f)*shakeIntensity,originalPos.y + Random.Range(-1.0f, 1.0f)*shakeIntensity,originalPos.z);
			shakeTime += Time.deltaTime;
			
			if(shakeTime >= shakeDuration){isShaking = false;}
		}
	}

	public void Shake(float duration, float intensity){
		// A shake that is already running ignores new requests until it ends.
		if(!isShaking){
			isShaking = true;
			shakeIntensity = intensity;
			shakeDuration = duration;
			shakeTime = 0.0f;
		}
	}
}
