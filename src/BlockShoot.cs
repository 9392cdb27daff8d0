/*
 * Runs a plant's shot once JumpShoot.shoot is raised. It adopts the spawned pollen block as a
 * child and tags itself floating, so the camera's Floating coroutine follows it. After half a
 * second it flags the block for deletion and spawns an explosion. Six seconds later it restores
 * its tag and the delete flag.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BlockShoot : MonoBehaviour
{
   public GameObject block;
   bool shooting;
   
   public GameObject ExploPrefab;


   public void Start()
   {
   animation.Play("Idle");
   }

   public void FixedUpdate()
  {
  // shooting stops Shoot from restarting while JumpShoot.shoot stays true; it is cleared only by
  // Reseting when the player dies.
  if (JumpShoot.shoot && !shooting)
  StartCoroutine(Shoot());
  
  if (!JumpShoot.shoot)
  animation.Play("Idle");

   if (CharacterControler2D.die)
   Reseting();
  }
  
  public IEnumerator Shoot()
  {
    shooting = true;
	// If no object has exactly this clone name, Find returns null and the parenting on the next
	// line throws.
	block = GameObject.Find("PollenBlock 1(Clone)");
	block.transform.parent = gameObject.transform;
	
	gameObject.tag = "floating";
	floatingplant.floatActivate = true;
	
	animation.Play("Activate");
	
	yield return new WaitForSeconds(0.5f);
	
  PollenBlockPlant.deleteBlock0 = true;
  Instantiate(ExploPrefab, transform.position, transform.rotation);
  floatingplant.floatActivate = false;
  

	yield return new WaitForSeconds(6);

   gameObject.tag = "Untagged";
   PollenBlockPlant.deleteBlock0 = false;

  }
  
  public void Reseting()
  {
      shooting = false;

      JumpShoot.shoot = false;
      floatingplant.floatActivate = false;
      gameObject.tag = "Untagged";
      PollenBlockPlant.deleteBlock0 = false;
  }
}
