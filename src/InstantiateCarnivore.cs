/*
 * Spawns plantPrefab while the player is within vision and destroys it when the player leaves. It
 * also runs the shared eating timer: whenever carnivore.fullMouth is set, Eating keeps the static
 * carnivoreEating true for timer seconds, and check stops a second timer from starting during that
 * wait.
 */
using UnityEngine;
using System.Collections;

public class InstantiateCarnivore : MonoBehaviour {

public float vision;			// Distancia de vision
public string gizmoName;			
public GameObject plantPrefab;
public int timer = 18;

private Transform player;
private GameObject currentPlant;
private bool wasOutside = true;

public static bool carnivoreEating;
/// <summary>
/// Start copies timer into this field for other classes to read. With several instances, it holds
/// the value from whichever Start ran last.
/// </summary>
public static float howmanytime;

private bool check;

public void Start () {
	player = GameObject.FindWithTag("Player").transform;
	howmanytime = timer;
}

public void FixedUpdate () {

	// If fullMouth is still true when Eating ends, the next step starts another timer.
	if (carnivore.fullMouth && !check) {
		StartCoroutine(Eating());
	}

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

public IEnumerator Eating () {
check = true;
carnivoreEating = true;
yield return new WaitForSeconds(timer);
carnivoreEating = false;
check = false;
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
