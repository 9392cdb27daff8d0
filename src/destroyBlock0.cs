/*
 * Destroys this block on any step where PollenBlockPlant.deleteBlock0 is set. Four seconds after
 * starting, the block is made kinematic so physics no longer moves it.
 */
using UnityEngine;
using System.Collections;

public class destroyBlock0 : MonoBehaviour {

public void Start () {
	StartCoroutine(Kinematic());
}

public void FixedUpdate () {
		if(PollenBlockPlant.deleteBlock0)
 
       Destroy(gameObject);
}

public IEnumerator Kinematic () {
	yield return new WaitForSeconds(4);
	rigidbody.isKinematic = true;
}
}
