/*
 * If the saved Intro value is 0, annie's renderer is hidden for five seconds, introHere is set and
 * gravity becomes 10. After 1.3 more seconds the controls are spawned and this object is
 * destroyed. Otherwise the controls spawn at once.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DestroyIntro : MonoBehaviour
{
   public GameObject annie;
   public GameObject Controls;
   
   public static bool introHere;
   
   public IEnumerator Start()
   {
   if (PlayerPrefs.GetInt ("Intro") == 0)
   {
   introHere = true;
  
   annie.renderer.enabled = false; 	
   yield return new WaitForSeconds(5);
   annie.renderer.enabled = true;

   introHere = true;
   
   CharacterControler2D.gravity = 10;
   yield return new WaitForSeconds(1.3f);
   Instantiate(Controls, new Vector3(0,0,0), transform.rotation);
   Destroy (gameObject);
   }
   else 
   {
   Instantiate(Controls, new Vector3(0,0,0), transform.rotation);
   Destroy (gameObject);
   }
   
   }
}
