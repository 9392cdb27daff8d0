/*
 * Spawns a single plantPrefab clone once the player is nearer than vision, and tags this object
 * "cannon" while that clone exists. When the player moves beyond vision, Timer removes the clone
 * and clears the tag 2 seconds later, unless Inside became true again in the meantime. clone
 * blocks duplicate spawns until Timer resets it.
 */
using UnityEngine;
using System.Collections;

public class InstantiateCannonL : MonoBehaviour {

public float vision;			// Distancia de vision
public string gizmoName;			
public GameObject plantPrefab;

private bool flying;
private bool clone;
private Transform player;
private GameObject currentPlant;
private bool Inside = false;

public void Start () {
	player = GameObject.FindWithTag("Player").transform;
	gameObject.tag = "Untagged";
}

public void FixedUpdate () {

	// When the distance equals vision exactly, neither close nor far is true and all state is
	// kept.
	bool close = Vector3.Distance(transform.position, player.position) < vision;
	if(close){
		Inside = true;
		if(Inside && !clone){
			Clone();
			// clone is set right after Clone, so later steps inside skip spawning. Only Timer
			// clears it.
			clone = true;
		}
	}
	
	
	bool far = Vector3.Distance(transform.position, player.position) > vision;
	// Leaving starts one Timer, which destroys currentPlant after 2 seconds unless the player is back.
	if (far && Inside) {
		Inside = false;
		StartCoroutine(Timer());
	}
}

/// <summary>
/// Returning within 2 seconds keeps the clone.
/// </summary>
public IEnumerator Timer(){
	yield return new WaitForSeconds(2);
	// Every departure starts a separate Timer, and each one checks Inside only when its own 2
	// seconds end.
	if(!Inside){
	Destroy(currentPlant);
	clone = false;
	gameObject.tag = "Untagged";
	}
}

public void Clone(){
	gameObject.tag = "cannon";
	currentPlant = (GameObject)Instantiate(plantPrefab, transform.position, transform.rotation);
}

public void OnDrawGizmos() {	
	Gizmos.color = new Color(1,1,1,1);
	Gizmos.DrawIcon ( transform.position + new Vector3(0,.2f,0), gizmoName + ".png" );
}

public void OnDrawGizmosSelected() {	
	Gizmos.color = new Color(0,1,1);
	Gizmos.DrawWireSphere(transform.position, vision);
}			
}
