using UnityEngine;

public class PlayerController : MonoBehaviour {
	// Set while a cut-scene holds the player still.
	public bool ignoreInput;
}
