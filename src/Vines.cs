/*
 * While the player trigger stays inside, sets CharacterControler2D's ladder flag and zeroes
 * gravity and vertical speed; on exit it clears ladder and sets gravity back to 10.
 */
using UnityEngine;

public class Vines : MonoBehaviour 
{
	
    void OnTriggerStay(Collider other)
    {
        if(other.gameObject.tag == "Trigger")
        {
            CharacterControler2D.ladder = true;
            CharacterControler2D.verticalSpeed = 0; 
            CharacterControler2D.gravity = 0;
        }
    }

    void OnTriggerExit (Collider other)
    {
        if(other.gameObject.tag == "Trigger")
        {
            CharacterControler2D.ladder = false;
            CharacterControler2D.gravity = 10;
        }
    }
}
