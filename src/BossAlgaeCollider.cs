/*
 * Signals hits from a boss algae part while its colour is not yet cleared. On entering or staying
 * in the trigger, Hit starts once for each colour flag set here whose BossAlgae static flag is
 * still false. Hit raises CharacterControler2D.hitLeft. If info is on, it also shows the info
 * panel for three seconds and blocks further panels for eight seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BossAlgaeCollider : MonoBehaviour
{
    public bool blue;
    public bool darkblue;
    public bool green;
    public bool yellow;
    public bool purpple;

   public bool info;
   public GameObject infoPanel;
   GameObject hitHelp;

   public void OnTriggerEnter (Collider other)
   {
   if (other.gameObject.tag == "Trigger" && (!BossAlgae.blue1 && blue))
   {StartCoroutine(Hit());}
   
   if (other.gameObject.tag == "Trigger" && (!BossAlgae.darkblue1 && darkblue))
   {StartCoroutine(Hit());}
   
    if (other.gameObject.tag == "Trigger" && (!BossAlgae.green1 && green))
   {StartCoroutine(Hit());}
   
    if (other.gameObject.tag == "Trigger" && (!BossAlgae.yellow1 && yellow))
   {StartCoroutine(Hit());}
   
    if (other.gameObject.tag == "Trigger" && (!BossAlgae.purpple1 && purpple))
   {StartCoroutine(Hit());}
   
   }
   
    /// <summary>
    /// OnTriggerStay runs on every physics step, so Hit is started repeatedly while the collider
    /// stays inside. The info flag limits this to one panel per eight seconds.
    /// </summary>
    public void OnTriggerStay (Collider other)
   {
   if (other.gameObject.tag == "Trigger" && (!BossAlgae.blue1 && blue))
   {StartCoroutine(Hit());}
   
   if (other.gameObject.tag == "Trigger" && (!BossAlgae.darkblue1 && darkblue))
   {StartCoroutine(Hit());}
   
    if (other.gameObject.tag == "Trigger" && (!BossAlgae.green1 && green))
   {StartCoroutine(Hit());}
   
    if (other.gameObject.tag == "Trigger" && (!BossAlgae.yellow1 && yellow))
   {StartCoroutine(Hit());}
   
    if (other.gameObject.tag == "Trigger" && (!BossAlgae.purpple1 && purpple))
   {StartCoroutine(Hit());}
   
   }
   
   public IEnumerator Hit()
   {
      CharacterControler2D.hitLeft = true;  
     if (info) 
     {
     info = false;
     hitHelp = Instantiate(infoPanel, new Vector3(0,0,0), Quaternion.identity) as GameObject;
     Destroy(hitHelp,3);
     yield return new WaitForSeconds(8);
     info = true;
     }
   }
   
}
