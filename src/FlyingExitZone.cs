/*
 * Ends flying mode when the player's collider tagged Trigger touches this zone while
 * CharacterControler2D.flying is set. It clears the flying flags on CharacterControler2D,
 * FlyingPlantFly and FlyingPlant and hands vertical motion back to normal gravity.
 */
using System;
using UnityEngine;

[Serializable]
public class FlyingExitZone : MonoBehaviour
{
	public FlyingExitZone()
	{
	}

	public virtual void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == "Trigger" && CharacterControler2D.flying)
		{
			FlyingPlantFly.endFlying = true;
			CharacterControler2D.flying = false;
			// The same 3.2 vertical speed and gravity of 10 are set by RocketExitZone.
			CharacterControler2D.verticalSpeed = 3.2f;
			CharacterControler2D.gravity = 10;
			FlyingPlantFly.flyingControl = false;
			FlyingPlant.fly = false;
		}
	}

	/// <summary>
	/// Repeats the enter logic on each contact step, so flying that begins while the player is
	/// already inside is ended too.
	/// </summary>
	public virtual void OnTriggerStay(Collider other)
	{
		if (other.gameObject.tag == "Trigger" && CharacterControler2D.flying)
		{
			FlyingPlantFly.endFlying = true;
			CharacterControler2D.flying = false;
			CharacterControler2D.verticalSpeed = 3.2f;
			CharacterControler2D.gravity = 10;
			FlyingPlantFly.flyingControl = false;
			FlyingPlant.fly = false;
		}
	}

	public virtual void Main()
	{
	}
}
