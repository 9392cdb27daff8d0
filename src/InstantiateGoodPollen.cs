/*
 * Spawns plantPrefab while the player is within vision, like the other spawners. While
 * GoodPollen.shaking holds, it also schedules carnivore.regenerate to be set after
 * InstantiateCarnivore.howmanytime seconds.
 */
using UnityEngine;
using System.Collections;

public class InstantiateGoodPollen : MonoBehaviour {

public float vision;			// Distancia de vision
public string gizmoName;			
public GameObject plantPrefab;

private Transform player;
private GameObject currentPlant;
private bool wasOutside = true;

public void Start () {
	player = GameObject.FindWithTag("Player").transform;
}

public void FixedUpdate () {

	// A new RegenerateCarnivore starts on every physics step while shaking is true, and each one
	// has its own delay.
	if(GoodPollen.shaking)
		StartCoroutine(RegenerateCarnivore());

	bool outside = Vector3.Distance(transform.position, player.position) >= vision;
	if (!outside) {
		if (wasOutside) {
			currentPlant = (GameObject)Instantiate(plantPrefab,transform.position,transform.rotation);
		}
		wasOutside = false;
	} else {
		if (!wasOutside) {
			Destroy(currentPlant);
		}
		wasOutside = true;
	}
}

public IEnumerator RegenerateCarnivore () {
	// The delay is read when the coroutine starts, so it matches the eating duration held by
	// InstantiateCarnivore at that time.
	yield return new WaitForSeconds(InstantiateCarnivore.howmanytime);
	carnivore.regenerate = true;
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
