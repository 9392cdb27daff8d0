/*
 * Releases a floating platform from this plant, either when the player jumps or falls back into
 * its trigger, or when Wallbreaker1.activate2 is set. A release tags the plant "floating", then
 * after about 1.1 seconds Instantia spawns FloatingPlant at bone. The spawned platform stays
 * tagged "floating" for 6 seconds. PBrunning allows one spawn and is reset only in Start.
 */
using UnityEngine;
using System.Collections;

public class floatingplant : MonoBehaviour {

public static bool PBrunning;

private GameObject FloatingPlantP;

public static bool floatActivate;

private bool inThis;

public GameObject FloatingPlant;

public Transform bone;

private bool once;

public GameObject bulb;

public void Start(){
// Setting deleteBlock0 here makes destroyBlock0 objects remove themselves on their next step. A
// release sets it back to false.
PollenBlockPlant.deleteBlock0 = true;
animation.Play("Idle");
PBrunning = false;
floatActivate = false;
inThis = false;
once = false;
bulb.renderer.enabled = true;
}

public void FixedUpdate () {
	// once is set only inside Instantia, so ReleaseFloat1 is started again on every step for the
	// 1.1 seconds before that. PBrunning lets only the first spawn through.
	if(Wallbreaker1.activate2 && !once){
		StartCoroutine(ReleaseFloat1());
	}
}

public void OnTriggerEnter (Collider other) {
if (other.gameObject.tag == "Trigger" && !PBrunning){
	if(CharacterControler2D.isFalling || CharacterControler2D.isJumping){
			// inThis comes from OnTriggerStay and stays true for 0.5 seconds after exit. A fresh
			// entry finds it false, so this check passes on a re-entry within that half second.
			if(inThis){
				StartCoroutine(ReleaseFloat());
			}
		}
	}
}

public void OnTriggerStay (Collider other) {
if (other.gameObject.tag == "Trigger"){
	inThis = true;
	}

}

public IEnumerator OnTriggerExit (Collider other) {
if (other.gameObject.tag == "Trigger"){
yield return new WaitForSeconds(0.5f);
inThis = false;
	}
}

public IEnumerator ReleaseFloat(){
	PollenBlockPlant.deleteBlock0 = false;
	yield return new WaitForSeconds(0.1f);
	gameObject.tag = "floating";
	floatActivate = true;
	yield return new WaitForSeconds(1);
	
	StartCoroutine(Instantia());
}
public IEnumerator ReleaseFloat1(){
	PollenBlockPlant.deleteBlock0 = false;
	yield return new WaitForSeconds(0.1f);
	gameObject.tag = "floating";
	floatActivate = true;
	yield return new WaitForSeconds(1);
	
	StartCoroutine(Instantia());
}


public IEnumerator Instantia(){
	
	if(!PBrunning){
		bulb.renderer.enabled = false;
		once = true;
		animation.CrossFade("Release", 0.1f);
		FloatingPlantP = (GameObject)Instantiate(FloatingPlant,bone.transform.position,transform.rotation);
		FloatingPlantP.tag = "floating";
		PBrunning = true;
		gameObject.tag = "Untagged";
		animation.PlayQueued("IdleA", QueueMode.CompleteOthers);
		yield return new WaitForSeconds(6);
		FloatingPlantP.tag = "Untagged";
		floatActivate = false;
	}
}
						
					
}
