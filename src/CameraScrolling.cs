using UnityEngine;

/// <summary>
/// Measures the camera's motion for the parallax layers; CameraController moves the camera and
/// this only reads where it went.
/// </summary>
public class CameraScrolling : MonoBehaviour {
	
	private Vector3 lastPosition;
	private Vector3 velocity;
	
	public void Start()
	{
		lastPosition = transform.position;
	}
	
	public void LateUpdate()
	{
		// Units per second over the last frame; a frame that took no game time leaves it as it was.
		if (Time.deltaTime > 0)
			velocity = (transform.position - lastPosition) / Time.deltaTime;
		lastPosition = transform.position;
	}
	
	public Vector3 GetVelocity()
	{
		return velocity;
	}
}
