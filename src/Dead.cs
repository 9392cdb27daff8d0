/*
 * Raises CharacterControler2D.die when a Trigger-tagged collider enters, and draws a kill-zone
 * icon in the editor.
 */
using UnityEngine;

public class Dead : MonoBehaviour
{
   public void OnTriggerEnter (Collider other)
   {
   if (other.gameObject.tag == "Trigger")
   CharacterControler2D.die = true;
   }
   
   public void OnDrawGizmos()
   {
   Gizmos.DrawIcon (transform.position, "KillZoneIcon.png");
   }
}
