using System;
using UnityEngine;

[Serializable]
public class TopCamera : MonoBehaviour
{
	private bool once;

	public float offset;

	public TopCamera()
	{
		offset = 0.3f;
	}

	public virtual void OnTriggerEnter(Collider other)
	{
		// Only the player's Trigger moves the camera. once stops repeated entries from stacking
		// the offset.
		if (other.gameObject.tag == "Trigger" && !once)
		{
			CameraController.offsetY -= offset;
			once = true;
		}
	}

	public virtual void OnTriggerExit(Collider other)
	{
		if (other.gameObject.tag == "Trigger")
		{
			CameraController.offsetY = 0.79f;
			once = false;
		}
	}

	public virtual void Main()
	{
	}
}
