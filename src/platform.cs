/*
 * While a Trigger-tagged collider is inside, parents the Player-tagged object to this platform,
 * zeroes CharacterControler2D.gravity and sets platform1. Any collider leaving, whatever its tag,
 * undoes this and restores gravity to 10.
 */
using System;
using UnityEngine;
[Serializable]
public class platform : MonoBehaviour
{
    private Transform player;
    
    public virtual void Start()
    {
        player = GameObject.FindWithTag("Player").transform;
    }
    
    public virtual void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Trigger")
        {
            player.transform.parent = this.gameObject.transform;
            CharacterControler2D.gravity = 0;
            CharacterControler2D.platform1 = true;
        }
    }
    
    public virtual void OnTriggerExit(Collider other)
    {
        player.transform.parent = null;
        CharacterControler2D.platform1 = false;
        CharacterControler2D.gravity = 10;
    }
}
