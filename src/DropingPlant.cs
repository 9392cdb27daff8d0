/*
 * Spawns a dropObject at dropPoint about every 2.4 seconds. When the shared drop.hitPlayer flag is
 * set, it sets hitLeft if the player last moved right and hitRight if they last moved left. A
 * blade hit freezes the plant for 4 seconds: drops pause, the idle animation slows and the model
 * turns grey.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class DropingPlant : MonoBehaviour
{
	
	public Transform dropPoint;
	public Transform dropObject;
	private bool running;
	private bool right = true;
	private bool left;
	private Transform idrop;
	private bool freeze;


	public virtual void OnTriggerEnter (Collider other)
	{
		if (other.gameObject.tag == "Blade")
				StartCoroutine (FreezeTime ());		
	}

	public virtual IEnumerator FreezeTime ()
	{
		animation ["Idle"].speed = 0.3F;
        var childRenderer = gameObject.GetComponentInChildren(typeof(Renderer)) as Renderer;
        childRenderer.material.SetColor("_Color", new Color(0.4F, 0.4F, 0.4F, 1));
        freeze = true;
		yield return new WaitForSeconds (4);
		animation ["Idle"].speed = 1;
        childRenderer.material.SetColor("_Color", new Color(1F, 1, 1, 1F));

        freeze = false;
	}

	public virtual void FixedUpdate ()
	{

		// running stays true for the whole Drop coroutine, so only one cycle runs at a time: a 1.1
		// s wait, then 1.3 s after the spawn.
		if (running == false && freeze == false) {
			StartCoroutine (Drop ());		
		}	
		
		var xMove = CharacterControler2D.h;
		// Inputs between -0.1 and 0.1 change nothing, so the last facing is kept while the player
		// stands still.
		if (xMove >= (0.1F)) {
			right = true;
			left = false;
		}	
		if (xMove <= (-0.1F)) {
			right = false;
			left = true;			
		}

		if (drop.hitPlayer == true && freeze == false)
			Hit ();

	}
	public virtual IEnumerator Drop ()
	{
		running = true;
		yield return new WaitForSeconds (1.1F);
		// A freeze that starts during the 1.1 s wait skips this spawn; the cycle ends at once and
		// a new one starts when freeze clears.
		if (freeze == false) {
			for (int i = 0; i < 1; i++) {
				idrop = Instantiate (dropObject, dropPoint.transform.position, Quaternion.identity) as Transform;			
			}
			yield return new WaitForSeconds (1.3F);
		}
		running = false;
	}

	public virtual void Hit ()
	{
		if (right == true) {
			CharacterControler2D.hitLeft = true;
			drop.hitPlayer = false;

				}
		
		if (left == true) {
			CharacterControler2D.hitRight = true;
			drop.hitPlayer = false;	
				}
		
	}
}
