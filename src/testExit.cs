/*
 * When a Trigger-tagged collider leaves, unparents the Player-tagged object, clears
 * CharacterControler2D.platform1 and sets gravity to 10. platform does the same on exit, but
 * without a tag check.
 */
using System;
using UnityEngine;
[Serializable]
public class testExit : MonoBehaviour
{
    private Transform player;
    
    public virtual void Start()
    {
        player = GameObject.FindWithTag("Player").transform;
    }
    
    public virtual void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag == "Trigger")
        {
            player.transform.parent = null;
            CharacterControler2D.platform1 = false;
            CharacterControler2D.gravity = 10;
        }
    }
}
