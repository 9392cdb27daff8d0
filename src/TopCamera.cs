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
		// This tests for any Trigger-tagged object in the scene, not other. once stops repeated
		// entries from stacking the offset.
		if ((bool)GameObject.FindWithTag("Trigger") && !once)
		{
			CameraController.offsetY -= offset;
			once = true;
		}
	}

	public virtual void OnTriggerExit(Collider other)
	{
		if ((bool)GameObject.FindWithTag("Trigger"))
		{
			CameraController.offsetY = 0.79f;
			once = false;
		}
	}

	public virtual void Main()
	{
	}
}
