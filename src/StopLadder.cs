/*
 * When the player's Trigger enters, ends ladder movement: it clears the ladder flag, sets gravity
 * to 10 and zeroes the vertical joystick input.
 */
using System;
using Boo.Lang;
using UnityEngine;

[Serializable]
public class StopLadder : MonoBehaviour
{
	public StopLadder()
	{
	}

	public virtual void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == "Trigger")
		{
			CharacterControler2D.ladder = false;
			CharacterControler2D.gravity = 10f;
			Joystick.movementY = 0;
		}
	}
}
