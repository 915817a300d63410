/*
 * Keeps the camera three units above the player and a few units ahead of it on the side it faces,
 * easing horizontally. Once the player's MovementBehavior reports exiting, it instead sweeps the
 * field of view back and forth between about 10 and 30. The player is found by name once, in
 * Start.
 */
using UnityEngine;

public class CameraBehavior : MonoBehaviour {
	private GameObject player;
	private Transform playerTransform;
	private  float xPos, yPos, zPos;
	private const float CAM_LERP = 70.0f;
	private const float CAM_ZOOM = .15f;
	
	private bool zoomIn;
	void Start () 
	{
		player = GameObject.Find("Player");
		playerTransform = player.transform;
		zoomIn = true;
	}

	void Update () 
	{
		if(!player.GetComponent<MovementBehavior>().exiting){
			
			SetObjectiveXPos();
			Lerp();
		} else {
			float camSize = camera.fieldOfView;
			// zoomIn flips when the size crosses a bound, so the field of view sweeps back and
			// forth by 0.15 per frame.
			if(zoomIn){
				camSize -= CAM_ZOOM;
				if(camSize < 10.0f){
					zoomIn = false;
				}
			}else{
				camSize += CAM_ZOOM;
				if(camSize > 30.0f){
					zoomIn = true;
				}
			}
			camera.fieldOfView = camSize;
		}
	}

	private void SetObjectiveXPos()
	{
		xPos = playerTransform.position.x;
		// The target leads the player by 3 units on the side it faces.
		if (player.GetComponent<MovementBehavior>().lookingRight) {
			xPos += 3.0f;
		}
		else {
			xPos -= 3.0f;
		}
	}
	private void Lerp()
	{
		float currentX = transform.position.x;
		
		// Only 1/70 of the gap is covered per frame: with the camera at 0 and the target at 7, it
		// moves to 0.1.
		if(currentX != xPos) {
			if(currentX > xPos) {
				xPos = currentX - ((currentX - xPos) / CAM_LERP);
			}
			else {
				xPos = currentX + ((xPos - currentX) / CAM_LERP);
			}
		}
		Vector3 newPos = new Vector3(xPos, playerTransform.position.y + 3.0f, transform.position.z);
		
		transform.position = newPos;
	}

	private void SetObjectiveYPos()
	{
		yPos = playerTransform.position.y;
		xPos = playerTransform.position.x;
	}
	private void LerpY()
	{
		float currentY = transform.position.y;
		float currentX = transform.position.x;
		
		if(currentY != yPos) {
			if(currentY > yPos) {
				xPos = currentY - ((currentY - yPos) / CAM_LERP);
			}
			else {
				xPos = currentY + ((yPos - currentY) / CAM_LERP);
			}
		}
		if(currentX != xPos) {
			if(currentX > xPos) {
				xPos = currentX - ((currentX - xPos) / CAM_LERP);
			}
			else {
				xPos = currentX + ((xPos - currentX) / CAM_LERP);
			}
		}
		Vector3 newPos = new Vector3(xPos, yPos, transform.position.z);
		
		transform.position = newPos;
	}
}
