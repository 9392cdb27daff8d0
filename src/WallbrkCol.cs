/*
 * Turns the wall's collider into a trigger 0.5 s after Wallbreaker.activate1 is set, making it
 * passable, and solid again as soon as the flag clears.
 */
using UnityEngine;
using System.Collections;

public class WallbrkCol : MonoBehaviour 
{
    void Start ()
    {
        collider.isTrigger = false; 
    }

	void Update () 
    {
        if (Wallbreaker.activate1)
        StartCoroutine(Activate());

        if (!Wallbreaker.activate1)
        collider.isTrigger = false; 
	}

    IEnumerator Activate()
    {
        yield return new WaitForSeconds(0.5f); 
        collider.isTrigger = true;
    }
}
