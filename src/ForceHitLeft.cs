/*
 * Keeps the static forceHitLeft flag true while a Trigger-tagged collider is inside, and clears it
 * half a second after that collider leaves.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ForceHitLeft : MonoBehaviour
{
  public static bool forceHitLeft;

  public void OnTriggerStay (Collider other)
  {
   if (other.gameObject.tag == "Trigger")
   forceHitLeft = true;
   }
  
  public IEnumerator OnTriggerExit (Collider other)
  {
   if (other.gameObject.tag == "Trigger")
   {
   yield return new WaitForSeconds(0.5f);
   forceHitLeft = false;
   }
   }
}
