using UnityEngine;

public class ExplosionBehavior : MonoBehaviour {

	// Use this for initialization
	void Start () {
		particleSystem.Play ();
	}
	
	// Update is called once per frame
	void Update () {
		// Removes the object once its particles stop, so the particle system must not loop.
		if (!particleSystem.isPlaying) {
						Destroy(this.gameObject);
				}
	}
}
