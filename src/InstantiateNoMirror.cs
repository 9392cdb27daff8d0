/*
 * Creates one prefab at this object's own position and rotation when the Player-tagged object
 * enters the vision radius, and destroys it when the player leaves. wasOutside makes both happen
 * once per crossing.
 */
using UnityEngine;

[System.Serializable]
public class InstantiateNoMirror : MonoBehaviour {
	public float vision;
	public string gizmoName;
	public GameObject plantPrefab;
	
	private Transform player;
	private GameObject currentPlant;
	private bool wasOutside;

	public InstantiateNoMirror () {
		// Starts true, so a player already in range at the first physics step still gets a plant.
		wasOutside = true;
	}
	
	public virtual void Start () {
		player = GameObject.FindWithTag("Player").transform;
	}
	
	public virtual	void FixedUpdate () {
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
		    if (!wasOutside)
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
