/*
 * Spawns a prefab when the Player-tagged object enters vision, and removes it when the player is
 * beyond vision without CharacterControler2D.shield. While the shield is up and a plant exists,
 * Timer removes the plant after 15 seconds, so it can outlive leaving range until then. A death
 * clears everything through ResetPlant.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class InstantiateShield : MonoBehaviour {
	public float vision;
	public string gizmoName;
	public GameObject plantPrefab;
	
	private Transform player;
	private GameObject currentPlant;
	private bool wasOutside;
	private bool canDestroy;

	public InstantiateShield () {
		wasOutside = true;
		canDestroy = true;
	}
	
	public virtual void Start () {
		player = GameObject.FindWithTag("Player").transform;
	}
	
	public virtual void FixedUpdate () {
		float distance = Vector3.Distance(transform.position, player.position);
		if (distance < vision)
		{
		    if (wasOutside)
	        {
		        currentPlant = (GameObject) Object.Instantiate(plantPrefab, transform.position, transform.rotation);
	        }
			wasOutside = false;
    	}
		// This test uses > while the spawn test uses <, so at exactly vision neither branch runs
		// that step.
		if ((distance > vision) && (!CharacterControler2D.shield))
		{ 
		    if (!wasOutside)
			{
			    Destroy(currentPlant);
			}
			wasOutside = true;
		}

		if ((CharacterControler2D.shield) && (!wasOutside) && (canDestroy))
		{
			StartCoroutine (Timer ());
		}

		// A player death clears the plant, stops its timer and resets the flags so it can respawn.
		if (CharacterControler2D.die)
						ResetPlant ();
	}
	
	public virtual IEnumerator Timer () {
		// Cleared first, so the per-step shield check starts only one timer at a time.
		canDestroy = false;
		yield return new WaitForSeconds(15);
		Destroy(currentPlant);
		canDestroy = true;
		wasOutside = true;
	}

	public virtual void ResetPlant () {
		StopAllCoroutines();
		Destroy(currentPlant);
		wasOutside = true;
		canDestroy = true;
	}

	public virtual void OnDrawGizmos () {
		Gizmos.color = new Color(1,1,1,1);
		Gizmos.DrawIcon(transform.position + new Vector3(0, 0.2f, 0), gizmoName + ".png");
	}

	public virtual void OnDrawGizmosSelected () {
		Gizmos.color = new Color(0, 1, 1);
		Gizmos.DrawWireSphere(transform.position, vision);
	}
}
