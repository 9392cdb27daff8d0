/*
 * Spawns two drops per cycle, first at dropPoint1 and 0.4 s later at dropPoint, starting a new
 * cycle from Update whenever none is running. A blade hit freezes it for 4 seconds. A set
 * drop.hitPlayer flag pushes the player back on a side chosen from their last horizontal input.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class DropingPlantLeft : MonoBehaviour
{

	public Transform dropPoint;
	public Transform dropPoint1;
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
		// The same coroutine undoes the grey tint and the slowed Idle after 4 s; meanwhile freeze
		// blocks both Drop and Hit.
		animation ["Idle"].speed = 0.3F;
        var childRenderer = gameObject.GetComponentInChildren(typeof(Renderer)) as Renderer;
        childRenderer.material.SetColor("_Color", new Color(0.4F, 0.4F, 0.4F, 1));
        freeze = true;
		yield return new WaitForSeconds (4);
		animation ["Idle"].speed = 1;
        childRenderer.material.SetColor("_Color", new Color(1F, 1, 1, 1F));

        freeze = false;
	}

	public virtual void Update ()
	{
		
		if (running == false && freeze == false) {
			StartCoroutine (Drop ());		
		}		

		var xMove = CharacterControler2D.h;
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
		yield return new WaitForSeconds (0.8F);
		// freeze is checked only once here, so a freeze that starts in the 0.4 s gap still lets
		// the second drop spawn. One cycle lasts 0.8 + 0.4 + 0.9 = 2.1 s.
		if(freeze == false){
			for (int i = 0; i < 1; i++) {
				idrop = Instantiate (dropObject, dropPoint1.transform.position, Quaternion.identity) as Transform;
				}
			yield return new WaitForSeconds (0.4F);
			for (int i = 0; i < 1; i++) {
				idrop = Instantiate (dropObject, dropPoint.transform.position, Quaternion.identity) as Transform;
				}
			yield return new WaitForSeconds (0.9F);
			}
		running = false;

	}

	public virtual void Hit ()
	{
		// right starts true, so a hit before any input sets hitLeft; right and left are never both
		// true, so only one side is set.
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
