/*
 * Flips the collider between solid and trigger 0.5 s after each change of Wallbreaker1.activate2.
 */
using UnityEngine;
using System.Collections;

public class WallbrkCol1 : MonoBehaviour 
{
	
    private bool activated;
    private bool deactivated;
    void FixedUpdate ()
    {
        // activated and deactivated make sure each rising or falling edge of the flag starts only
        // one toggle.
        if (Wallbreaker1.activate2 && !activated)
        {           
            StartCoroutine(Activate());
            activated = true;
        }
         
        if (!Wallbreaker1.activate2 && !deactivated)
        {
            StartCoroutine(NoActivate());
            deactivated = true; 
        }
    }

    /// <summary>
    /// Each coroutine toggles rather than sets, and the flag being false at start also counts as a
    /// change, so the collider flips once 0.5 s after the object starts.
    /// </summary>
    IEnumerator Activate()
    {
        yield return new WaitForSeconds(0.5f);
        if(collider.isTrigger)
        collider.isTrigger = false; 
        else
        collider.isTrigger = true;
        // The opposite change is re-armed only after this toggle, so edges closer than 0.5 s apart
        // are caught only once the toggle has run.
        deactivated = false;
    }

    IEnumerator NoActivate()
    {
        yield return new WaitForSeconds(0.5f);
        if(collider.isTrigger)
        collider.isTrigger = false; 
        else
        collider.isTrigger = true;
        activated = false;
    }
}
