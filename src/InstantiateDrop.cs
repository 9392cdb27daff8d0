/*
 * Spawns plantPrefab while the player is within vision and destroys it once the player leaves, and
 * wasOutside makes each of these happen once per crossing. When info1 is on and drop.hitPlayer is
 * set, it shows infoPanel for 4 seconds.
 */
using UnityEngine;
using System.Collections;

public class InstantiateDrop : MonoBehaviour {

public float vision;			// Distancia de vision
public string gizmoName;			
public GameObject plantPrefab;

private Transform player;
private GameObject currentPlant;
private bool wasOutside = true;

public GameObject infoPanel;
private GameObject hitHelp = null;
public bool info1;

public void Start () {
	player = GameObject.FindWithTag("Player").transform;
}

public void FixedUpdate () {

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
	
	// Info clears info1 before its first wait. So while hitPlayer stays set, at most one panel
	// starts per 4 seconds.
	if(info1 && drop.hitPlayer)
		StartCoroutine(Info());
}

public void OnDrawGizmos() {	
	Gizmos.color = new Color(1,1,1,1);
	Gizmos.DrawIcon ( transform.position + new Vector3(0,.2f,0), gizmoName + ".png" );
}

public IEnumerator Info(){
info1 = false;
	// The panel is placed at the world origin. The engine destroys it after 4 seconds, the same
	// moment info1 is restored.
	hitHelp = Instantiate(infoPanel,  new Vector3 (0,0,0), Quaternion.identity) as GameObject;
	Destroy (hitHelp, 4);
		
	yield return new WaitForSeconds(4);
	info1 = true;
	}

public void OnDrawGizmosSelected() {	
	Gizmos.color = new Color(0,1,1);
	Gizmos.DrawWireSphere(transform.position, vision);
}			
}
