using UnityEngine;
[System.Serializable]
///// <summary>
///// Rocket particle.
/////Turn On or off particle Rocket.
///// </summary>
public class RocketParticle : MonoBehaviour {
    
    public void  Start () {
        // Off at start; FixedUpdate turns emission on only while a rocket flag is set.
        particleEmitter.emit = false;
	}
    /// <summary>
    /// Emit functiton of particle depends availables conditions.
    /// </summary>
    void FixedUpdate () {

        // Emits while either controller is in rocket mode.
        if (CharacterControler2D.rocket || CharacterControlerDive.rocket)
            particleEmitter.emit = true;
        else
            particleEmitter.emit = false;
    }
}
