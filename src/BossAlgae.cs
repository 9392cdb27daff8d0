/*
 * Marks one of five boss algae colours as cleared. When a Trigger-tagged collider enters, each
 * colour flag set on this instance plays idle0 and raises the matching static flag.
 * BossAlgaeCollider reads those static flags to stop signalling hits for that colour.
 */
using UnityEngine;

public class BossAlgae : MonoBehaviour
{
   /// <summary>
   /// The static flags are shared by every instance, and this file only ever sets them to true.
   /// </summary>
   public static bool blue1 = false;
   public bool blue;
   
   public static bool darkblue1 = false;
   public bool darkblue; 
   
   public static bool green1 = false;
   public bool green;
   
   public static bool yellow1 = false;
   public bool yellow;
   
   public static bool purpple1 = false;
   public bool purpple;
  
   public void Start()
   {
   animation.Play("idle");
   }
   
   public void OnTriggerEnter (Collider other)
   {
   if (other.gameObject.tag == "Trigger" && blue)
   {
    animation.Play("idle0");
    blue1 = true;
   }
   
    if (other.gameObject.tag == "Trigger" && darkblue)
   {
    animation.Play("idle0");
    darkblue1 = true;
   }
   
    if (other.gameObject.tag == "Trigger" && green)
   {
    animation.Play("idle0");
    green1 = true;
   }
   
    if (other.gameObject.tag == "Trigger" && yellow)
   {
   animation.Play("idle0");
   yellow1 = true;
   }
   
    if (other.gameObject.tag == "Trigger" && purpple)
   {
    animation.Play("idle0");
    purpple1 = true;
   }
   
   
   }
   
   
}
