/*
 * Spawns a prefab here when the Player-tagged object is within vision. It destroys the prefab when
 * the player leaves, unless CharacterControlerDive.rocket is set at that moment.
 */
using UnityEngine;

[System.Serializable]
public class InstantiateUWRocket : MonoBehaviour {
	public float vision;
	public string gizmoName;
	public GameObject plantPrefab;
	
	private Transform player;
	private GameObject currentPlant;
	private bool wasOutside;

	public InstantiateUWRocket () {
		wasOutside = true;
	}
	
	public virtual void Start () {
		player = GameObject.FindWithTag("Player").transform;
		wasOutside = true;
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
		else
		{ 
		    // Leaving while rocket is set still marks wasOutside, so that plant is kept.
		    // Re-entering then spawns another, replacing the currentPlant reference.
		    if ((!wasOutside) && (!CharacterControlerDive.rocket))
			{
			    Destroy(currentPlant);
			}
			wasOutside = true;
		}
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
