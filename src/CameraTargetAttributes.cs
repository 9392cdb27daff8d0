/*
 * Holds per-target camera height, distance and look-ahead settings as plain data.
 */
using UnityEngine;

public class CameraTargetAttributes : MonoBehaviour {
	
	public float heightOffset;
	public float distanceModifier = 1;
	public float velocityLookAhead = 0.15f;
	public Vector2 maxLookAhead = new Vector2(3.0f, 3.0f);
}
