/*
 * Moves a pollen particle emitter at constant speed through four scene objects named Waypoint1 to
 * Waypoint4, in order, by setting its rigidbody velocity every frame. Wait starts emission and
 * unlocks movement after 0.1 seconds; at the fourth waypoint, emission stops and the pollen halts.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class FlyingPollenW : MonoBehaviour
{

	private GameObject waypoint1;
	private GameObject waypoint2;
	private GameObject waypoint3;
	private GameObject waypoint4;

	private bool ready;
	private int Waypoint = 1;
	private bool canEmit = true;
	private Vector3 velocity;
	public bool stopEmit = true;
	public float speed = 0.2F;

	public virtual void Start ()
	{
        gameObject.tag = "Pollen";
		waypoint1 = GameObject.Find ("Waypoint1");
		waypoint2 = GameObject.Find ("Waypoint2");
		waypoint3 = GameObject.Find ("Waypoint3");
		waypoint4 = GameObject.Find ("Waypoint4");

	}
	
	public virtual void Update ()
	{
		
		// Every frame in the first 0.1 s starts a Wait that passes the canEmit check, because
		// canEmit is cleared only after the delay; each one then writes the same values.
		StartCoroutine (Wait ());
		
		Vector3 direction = Vector3.zero;
		
		// Only the first leg waits for ready, and until then direction stays zero, so the velocity
		// is zero. The checks run in sequence, so reaching a waypoint switches direction to the
		// next one in the same frame.
		if (Waypoint == 1 && ready) {
			direction = waypoint1.transform.position - transform.position;
			
			if (direction.magnitude < 0.1f) {
				
				Waypoint = Waypoint + 1;
			}
		}
		
		if (Waypoint == 2) {
			direction = waypoint2.transform.position - transform.position;
			
			if (direction.magnitude < 0.1f) {
				
				Waypoint = Waypoint + 1;
			}
		}
		
		if (Waypoint == 3) {
			direction = waypoint3.transform.position - transform.position;
			
			if (direction.magnitude < 0.1f) {
				
				Waypoint = Waypoint + 1;
			}
		}
		
		if (Waypoint == 4) {
			direction = waypoint4.transform.position - transform.position;
			
			// At the last waypoint, emission stops and the zero direction stops the pollen there.
			if (direction.magnitude < 0.1f) {
				stopEmit = false;
				particleEmitter.emit = false;
				velocity = Vector3.zero;
				direction = Vector3.zero;
				ready = false;
			}
		}
		
		// Normalising gives the same speed at any distance: with speed 0.2 the pollen moves 0.2
		// units per second, and a zero direction normalises to zero.
		velocity = direction.normalized * speed;
		rigidbody.velocity = velocity;
	}
	
	public virtual IEnumerator Wait ()
	{
		if (canEmit == true) {
			yield return new WaitForSeconds (0.1F);
			particleEmitter.emit = true;
			ready = true;
			canEmit = false;
		}
	}
	
	
}
