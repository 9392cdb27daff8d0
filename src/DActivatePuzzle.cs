/*
 * Deactivates PuzzleActivate and its children when a Trigger-tagged collider enters.
 */
using UnityEngine;

public class DActivatePuzzle : MonoBehaviour
{
   public GameObject PuzzleActivate;

   public void OnTriggerEnter (Collider other)
   {
   if (other.gameObject.tag == "Trigger")
   PuzzleActivate.SetActiveRecursively(false);
   }
}
