/*
 * Runs the mini game. Start places and enlarges the player, turns on the boundary, the pill
 * renderer and FrustrationBehaviour, and starts the zoom trigger. Update then spawns a
 * SquarePeople wave at startPoint every waveFreq seconds, each aimed at one of the first three
 * endPoints.
 */
using UnityEngine;

public class MiniGame : MonoBehaviour {
	public Camera mainCam;
	public Camera miniGameCam;
	
	private float elapsed = 0f;
	public float waveFreq = 1.7f;
	public int enemyRowSize;
	public int maxAliveEnemies;
	public Transform startPoint;
	public Transform[] endPoints;
	public GameObject SquarePeople;
	public GameObject Pill;
	public GameObject player; 
	public GameObject ZoomToAction;
	public GameObject boundary;
	// Use this for initialization
	void Start () {
		SetupLevel ();
		GenerateNewWave();
		if (player != null) {
			player.SetActive(true);
		}

		// Pill is looked up by name only after SetupLevel has run, so SetupLevel uses the value
		// set in the inspector.
		Pill = GameObject.Find ("Pill");
	}

	public void GenerateNewWave()
	{
		if(SquarePeople == null){
			return;
		}
		GameObject squarePeopleObj = (GameObject)(Instantiate(SquarePeople));
		squarePeopleObj.transform.position = startPoint.position;
		
		SquarePeopleBehavior squarePeopleBhvr = squarePeopleObj.GetComponent<SquarePeopleBehavior>();
		squarePeopleBhvr.Origin = startPoint.position;
		// Direction is the full offset to the end point, which SquarePeopleBehavior covers over
		// its Duration. endPoints needs at least three entries.
		squarePeopleBhvr.Direction = endPoints[Random.Range(0,3)].position - startPoint.position;
	}
	
	// Update is called once per frame
	void Update () {
		elapsed += Time.deltaTime;
		if(elapsed > waveFreq)
		{
			GenerateNewWave();
			elapsed = 0.0f;
		}
		if(Random.Range(0, 1) > 0.8f){
			GenerateNewWave();
		}

	}

	public void SetupLevel() {
		boundary.SetActive(true);
		if (ZoomToAction != null) {
			// Calls the trigger handler directly with the player's collider, so the zoom tween
			// starts without a physical collision, provided the object is named player.
			ZoomToAction.GetComponent<CamTrigger>().OnTriggerEnter2D(player.collider2D);
		}
		if (player != null) {
			// The player starts at the middle end point, at three times its scale.
			player.transform.position = new Vector3(endPoints[1].position.x, endPoints[1].position.y, player.transform.position.z);
			player.transform.localScale *= 3;
			player.GetComponent<FrustrationBehaviour>().enabled = true;
		}
		if (Pill != null) {
			Pill.renderer.enabled = true;
		}
	}
}
