/*
 * Ends rocket mode on both character controllers when the player's Trigger collider enters while
 * either rocket flag is set, restoring vertical speed 3.2 and gravity 10.
 */
using System;
using UnityEngine;

[Serializable]
public class RocketExitZone : MonoBehaviour
{
	public RocketExitZone()
	{
	}

	public virtual void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == "Trigger" && (CharacterControler2D.rocket || CharacterControlerDive.rocket))
		{
			FlyingPlantFly.endFlying = true;
			CharacterControler2D.rocket = false;
			CharacterControlerDive.rocket = false;
			CharacterControler2D.verticalSpeed = 3.2f;
			CharacterControler2D.gravity = 10;
		}
	}

	public virtual void Main()
	{
	}
}
