using UnityEngine;
[System.Serializable]
///// <summary>
///// Sticky particle.
/////Turn On or off particle Sticky.
///// </summary>
public class StickyParticle : MonoBehaviour {
	
	
	public void  Start () {

        // Off at start; FixedUpdate enables emission only while slow is set.
        particleEmitter.emit = false;
	}
	
	
    /// <summary>
    /// Emit functiton of particle depends availables conditions.
    /// </summary>
	void FixedUpdate () {

        if (CharacterControler2D.slow)
            particleEmitter.emit = true;
        else
            particleEmitter.emit = false;
    }
}
