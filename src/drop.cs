/*
 * Falls straight down at 0.7 units per second, independent of frame rate. On its first collision
 * it spawns ExploPrefab and destroys itself, and it sets hitPlayer if the other object is tagged
 * "Trigger".
 */
using UnityEngine;

public class drop : MonoBehaviour {
public GameObject ExploPrefab;
public static bool hitPlayer; 

public void OnCollisionEnter(Collision collision) {
if (collision.gameObject.tag == "Trigger"){
if(gameObject)
hitPlayer = true;
}
 Instantiate(ExploPrefab, transform.position, transform.rotation);
 
 		Destroy(gameObject);
}

public void Update () {
	Vector3 position = transform.position;
	position.y -= Time.deltaTime*0.7f;
	transform.position = position;
}
}
