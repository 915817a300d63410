using UnityEngine;

public class PlayerBehavior : MonoBehaviour {
	// The time the next level gives the player, set before each level change.
	public static float timer;
}
