/*
 * Keeps the attached particle emitter emitting only while CharacterControler2D.shield is set,
 * polled each physics step.
 */
using UnityEngine;

[System.Serializable]
public class AnniePollenShieldParticle : MonoBehaviour {

	// Use this for initialization
	public virtual void Start () {
		particleEmitter.emit = false;
	}
	
	public virtual void FixedUpdate () {
		if (CharacterControler2D.shield)
			particleEmitter.emit = true;
		else
			particleEmitter.emit = false;
	}
}
