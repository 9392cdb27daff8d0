/*
 * Spawns an extended and a contracted prefab at two marker transforms when the Player-tagged
 * object comes within vision of this object, and destroys both when it moves away. wasOutside
 * turns the per-step distance test into edge events, so each entry makes one pair and each exit
 * removes it. Editor gizmos draw an icon and the vision radius.
 */
using UnityEngine;

[System.Serializable]
public class InstantiateLevelCh : MonoBehaviour {
	public float vision;
	public string gizmoName;
	public GameObject extended;
	public GameObject contracted;
	
	private Transform player;
	private GameObject extendedPlant;
	private GameObject contractedPlant;
	private bool wasOutside;
	public Transform PosExtended;
    public Transform PosContracted;

	public InstantiateLevelCh () {
		wasOutside = true;
	}
	
	public virtual void Start () {
		player = GameObject.FindWithTag("Player").transform;
	}
	
	public virtual void FixedUpdate () {
		float distance = Vector3.Distance(transform.position, player.position);
		// Strict test: a distance equal to vision counts as outside.
		if (distance < vision)
		{
		    if (wasOutside)
			{
			    extendedPlant = (GameObject) Object.Instantiate(extended, PosExtended.transform.position, PosExtended.transform.rotation);
				contractedPlant = (GameObject) Object.Instantiate(contracted, PosContracted.transform.position, PosContracted.transform.rotation);
	        }
			wasOutside = false;
    	}
		else
		{ 
		    if (!wasOutside)
			{
			    Destroy(extendedPlant);
				Destroy(contractedPlant);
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
