/*
 * Puts the character on a ladder while inside this trigger and ladder.wasInside is set. It zeroes
 * gravity and vertical speed and holds joystick Y at 1. On exit it restores them.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class LadderIn : MonoBehaviour {

	public virtual void Start () 
	{
		// If the ladder flag is off when spawned, the object removes itself after 3 seconds.
		if (CharacterControler2D.ladder == false) 
		{
			Destroy (gameObject, 3f);
		}
	}

	public virtual void OnTriggerStay(Collider other)
	{
		if (other.gameObject.tag == "Trigger" && ladder.wasInside == true) 
		{	
			GetIn ();
		}
	}

	public virtual IEnumerator OnTriggerExit(Collider other)
	{
		// Runs for a "Trigger" collider, or for any collider when wasInside is false.
		if (other.gameObject.tag == "Trigger" || ladder.wasInside == false) 
		{
			CharacterControler2D.ladder = false;
			CharacterControler2D.gravity = 10;
			CharacterControler2D.verticalSpeed = 2.9f;
			yield return new WaitForSeconds(0.3f);
			// Joystick Y is cleared 0.3 seconds after gravity returns.
			Joystick.movementY = 0;
		}
	}
	public virtual void GetIn()
	{
		CharacterControler2D.ladder = true;
		CharacterControler2D.verticalSpeed = 0f;
		CharacterControler2D.gravity = 0f;
		Joystick.movementY = 1;
	}
}
