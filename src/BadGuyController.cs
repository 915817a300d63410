/*
 * Base enemy that turns each frame to face the object named "player" and, once that object is
 * inside privateRadius, pushes its own 2D rigidbody away from it in bursts spaced by reactionFreq
 * seconds; subclasses override Start and Update and call these base versions.
 */
using UnityEngine;

public class BadGuyController : MonoBehaviour {
	protected GameObject player;
	public float speed = 10f;
	public float privateRadius = 10.5f;
	public float reactionFreq = 0.03f;
	public float magicNumber = 1.6532f;
	
	protected Vector2 toPlayer;
	
	protected float reactionElapsed;
	
	public virtual void Start(){
		player = GameObject.Find("player");
		reactionElapsed = 0f;
	}
	
	/// <summary>
	/// Squared distances avoid a square root. The push grows with the squared distance, so at 5
	/// units it is a quarter of the push at 10. Returns true only on frames where force is applied.
	/// </summary>
	private bool ReactToPlayer(){
		float playerDistSqr = toPlayer.sqrMagnitude;
		
		if(playerDistSqr < (privateRadius * privateRadius)){
			Vector2 approachDir = new Vector2(toPlayer.x,toPlayer.y);
			approachDir.Normalize();
			reactionElapsed += Time.deltaTime;
			if(reactionElapsed >= reactionFreq){
				reactionElapsed = 0f;
				rigidbody2D.AddForce(-approachDir * speed * playerDistSqr * magicNumber * Time.deltaTime);
				return true;
			}
		}
		return false;
	}
	
	public virtual void Update(){
		if(player != null){
			toPlayer = player.transform.position - transform.position;
			Vector2 toPlayerDir = toPlayer.normalized;
			// Atan2 gives the heading in radians, and 180/PI turns it into degrees for a rotation
			// about z.
			transform.rotation = Quaternion.Euler(0f,0f, 180/Mathf.PI * Mathf.Atan2(toPlayerDir.y, toPlayerDir.x));
			ReactToPlayer();
		}
	}
}
