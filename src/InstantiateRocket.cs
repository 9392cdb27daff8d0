/*
 * Spawns a prefab when the Player-tagged object is within vision and CharacterControler2D.rocket
 * is clear. It destroys the prefab when the player is out of range and rocket is still clear.
 */
using UnityEngine;

[System.Serializable]
public class InstantiateRocket : MonoBehaviour {
	public float vision;
	public string gizmoName;
	public GameObject plantPrefab;
	
	private Transform player;
	private GameObject currentPlant;
	private bool wasOutside;

	public InstantiateRocket () {
		wasOutside = true;
	}
	
	public virtual void Start () {
		player = GameObject.FindWithTag("Player").transform;
	}
	
	public virtual void FixedUpdate () {
		float distance = Vector3.Distance(transform.position, player.position);
		if ((distance < vision) && (!CharacterControler2D.rocket))
		{
		    if (wasOutside)
	        {
		        currentPlant = (GameObject) Object.Instantiate(plantPrefab, transform.position, transform.rotation);
	        }
			wasOutside = false;
    	}
		else
		{ 
		    // While rocket is set, this branch runs even in range and marks wasOutside without
		    // destroying. The current plant stays, and the next clear in-range step spawns a new
		    // one into currentPlant.
		    if ((!wasOutside) && (!CharacterControler2D.rocket))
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
