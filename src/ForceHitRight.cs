/*
 * Keeps the static forceHitRight flag true while a Trigger-tagged collider is inside, and clears
 * it half a second after that collider leaves.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ForceHitRight : MonoBehaviour
{
  public static bool forceHitRight;

  public void OnTriggerStay (Collider other)
  {
   if (other.gameObject.tag == "Trigger")
   forceHitRight = true;
   }
  
  public IEnumerator OnTriggerExit (Collider other)
  {
   if (other.gameObject.tag == "Trigger")
   {
   yield return new WaitForSeconds(0.5f);
   forceHitRight = false;
   }
   }
}
