/*
 * Sets static flags when this object's trigger touches an object tagged "Trigger" or "Blade".
 * Nothing here clears them.
 */
using UnityEngine;

public class bullet : MonoBehaviour {
	public static bool bulletHit;
	public static bool blade;
	
	public void OnTriggerEnter(Collider other){
		if (other.gameObject.tag == "Trigger")
			bulletHit = true;
			
		if (other.gameObject.tag == "Blade")
			blade = true;
	}
}
