using UnityEngine;

public class LayerSortBehavior : MonoBehaviour {

	public int layer;
	// Use this for initialization
	void Start () {
		ParticleSystem particles = GetComponent<ParticleSystem> (); 
		// Requires a ParticleSystem on the same object; the public int is used as the sorting
		// layer ID.
		particles.renderer.sortingLayerID = layer;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
