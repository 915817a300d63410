using UnityEngine;

public class SceneBehavior : MonoBehaviour {
	public FollowPlayer camCtrl;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	public void UpdateMiniGame(){}
	
	public void UpdateNormal(){}
	
	public void ActivateNormalGame(){}
	
	public void ActivateMiniGame(){
		this.enabled = false;
		// Stores the current camera position so shakes center there.
		camCtrl.originalPos = camCtrl.transform.position;
		this.gameObject.GetComponent<IntroToMiniGame>().enabled = true; //Evil fix
	}
}
