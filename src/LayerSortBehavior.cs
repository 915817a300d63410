using UnityEngine;

public class LayerSortBehavior : MonoBehaviour {

	public int layer;
	// Use this for initialization
	void Start () {
		ParticleSystem parent = GetComponent<ParticleSystem> (); 
		// Requires a ParticleSystem on the same object; the public int is used as the sorting
		// layer ID.
		parent.renderer.sortingLayerID = layer;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
