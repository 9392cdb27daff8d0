/*
 * Hides this renderer while either character's rocket flag is set, checked every physics step;
 * Start clears both flags.
 */
using UnityEngine;

[System.Serializable]
public class RenderRocket : MonoBehaviour {

    public void  Start () {

        CharacterControler2D.rocket = false;
        CharacterControlerDive.rocket = false;

	}
	
	void FixedUpdate () {

        if (CharacterControler2D.rocket || CharacterControlerDive.rocket)
            renderer.enabled = false;
        else
            renderer.enabled = true;
    }
}
