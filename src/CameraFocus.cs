/*
 * Caches the CameraScrolling component, which RequireComponent guarantees on the same object,
 * looking it up once in Awake.
 */
using UnityEngine;

[RequireComponent(typeof(CameraScrolling))]
public class CameraFocus : MonoBehaviour {
	
	private CameraScrolling cameraScrolling;
	
	private int selected = 0;
	
	private Rect windowRect = new Rect(20, 20, 250, 50);
	
	public void Awake()
	{
		cameraScrolling = (CameraScrolling)GetComponent (typeof(CameraScrolling));
	}
}
