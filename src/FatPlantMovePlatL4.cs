/*
 * While a Trigger-tagged collider stays inside during pollen shaking, each step waits 6.63
 * seconds, then raises Wallbreaker1.activate2 and plays Activate. Once that flag falls back to
 * false, FixedUpdate returns the plant to Idle a single time.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class FatPlantMovePlatL4 : MonoBehaviour
{
  bool once;
  
   public void Start()
   {
   animation.Play("Idle");
   }
   
   public void FixedUpdate()
   {
     if (!Wallbreaker1.activate2 && !once)
     Reset1();
   }
   
   public IEnumerator OnTriggerStay (Collider other)
   {
   if (other.gameObject.tag == "Trigger" && GoodPollen.shaking)
   {
  	yield return new WaitForSeconds(6.63f);
    Wallbreaker1.activate2 = true;
    once = false;
    animation.Play("Activate");
   }
  }
  
   public void Reset1()
   {
    once = true;
    animation.Play("Idle");
   }
   
}
