/*
 * Each frame moves this object opposite the camera's horizontal velocity divided by delayFollow,
 * and never vertically. A camera speed of 3 with delayFollow 1.5 moves it left 2 units per second.
 */
using UnityEngine;

public class MoveSceneLockY : MonoBehaviour {


	public float delayFollow = 1.5f;
	public float yDelayFollow = 3;
	
	private int buildMultiplier = 1;
	
	private GameObject player;
	private GameObject mainCamera;
	

	public void LateUpdate()
	{
		mainCamera = GameObject.FindWithTag ("MainCamera");
		var script = (CameraScrolling)mainCamera.GetComponent (typeof(CameraScrolling));
		var velocity = script.GetVelocity();
		transform.Translate(-(velocity.x / delayFollow) * Time.deltaTime, 0, 0);
	}
}
