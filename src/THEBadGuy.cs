/*
 * Extends BadGuyController. Once ActivateActor is called and the player comes within twice
 * privateRadius, it spawns the Pill prefab, or a quad thrown toward the player if none is set. It
 * then disables itself, so this happens once.
 */
using UnityEngine;

public class THEBadGuy : BadGuyController {

	public GameObject Pill;
	public bool isActive;
	
	// Use this for initialization
	public override void Start()
	{
		base.Start();
	}
	
	// Update is called once per frame
	public override void Update()
	{
		base.Update();
		if (!isActive)
			return;

		toPlayer = player.transform.position - transform.position;
		if (toPlayer.magnitude < privateRadius * 2)
		{
			Debug.Log("Escap");
			if(Pill != null){
				Instantiate(Pill);
			}else{
				GameObject pill = GameObject.CreatePrimitive(PrimitiveType.Quad);
				pill.transform.position = this.transform.position;
				Rigidbody2D rb = pill.AddComponent<Rigidbody2D>();
				// Velocity scales with the distance vector, so a farther player gets a faster
				// throw.
				rb.velocity = toPlayer*100;
				rb.angularVelocity = 100;
			}
			this.enabled = false;
		}

	}
	public void ActivateActor(){
		isActive = true;
	}
}
