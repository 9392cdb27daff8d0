/*
 * Spawns plantPrefab at this object's position and rotation when the player comes within vision,
 * and destroys it when the player moves away, so the plant exists only near the player. wasOutside
 * remembers which side of the radius the player was on in the previous physics step, so the spawn
 * and the destroy each happen once per crossing. While the player is inside, the spawned plant's x
 * scale is rewritten from mirror on every step.
 */
using UnityEngine;

public class Instantiate : MonoBehaviour {

public float vision;			// Distancia de vision
public string gizmoName;			
public GameObject plantPrefab;

public bool mirror;

private Transform player;
private GameObject currentPlant;
private bool wasOutside = true;

public void Start () {
	player = GameObject.FindWithTag("Player").transform;
}

public void FixedUpdate () {

	// A distance exactly equal to vision counts as outside.
	bool outside = Vector3.Distance(transform.position, player.position) >= vision;
	if (!outside) {
		if (wasOutside) {
			currentPlant = (GameObject)Instantiate(plantPrefab,transform.position,transform.rotation);
		}
		if(mirror){
		// The x scale becomes exactly -1 or 1 and replaces any other magnitude the prefab had. A
		// change to mirror at runtime takes effect on the next step.
		Vector3 scale = currentPlant.transform.localScale;
		scale.x = -1;
		currentPlant.transform.localScale = scale;
		}else{
		Vector3 scale = currentPlant.transform.localScale;
		scale.x = 1;
		currentPlant.transform.localScale = scale;
		}
		wasOutside = false;
	} else {
		if (!wasOutside) {
			Destroy(currentPlant);
		}
		wasOutside = true;
	}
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
