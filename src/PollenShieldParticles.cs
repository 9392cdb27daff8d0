/*
 * Turns particle emission off while CharacterControler2D.shield is set, and turns it back on timer
 * seconds after each coroutine starts.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Boo.Lang;
using UnityEngine;

[Serializable]
public class PollenShieldParticles : MonoBehaviour
{
	public PollenShieldParticles()
	{
		this.timer = 3;
	}

	public virtual void Update()
	{
		if (CharacterControler2D.shield)
		{
			// A new Regenerate coroutine starts on each frame while the shield is on. Emission
			// stays off until the last one ends, 3 s after the shield clears, although earlier
			// coroutines can turn it on briefly in between.
			this.StartCoroutine_Auto(this.Regenerate());
		}
	}

	public virtual IEnumerator Regenerate()
	{
		base.particleEmitter.emit = false;
		yield return new WaitForSeconds(this.timer);
		base.particleEmitter.emit = true;
	}

	public int timer;
}
