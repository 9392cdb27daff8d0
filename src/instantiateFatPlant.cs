/*
 * Spawns a prefab here while the Trigger-tagged object is within vision and destroys it when that
 * object leaves, flipping the plant's x scale to -1 when mirror is set. It also keeps two statics.
 * state1 is cleared in Start and latched true once FatPlant.movePlat is seen. blade is raised in
 * Start by any instance with IsBlade.
 */
using UnityEngine;

[System.Serializable]
public class instantiateFatPlant : MonoBehaviour {
	public float vision;
	public string gizmoName;
	public GameObject plantPrefab;
	public bool mirror;
	public bool IsBlade;
	
	private Transform player;
	private GameObject currentPlant;
	private bool wasOutside;
	public static bool state1;
	/// <summary>
	/// Only ever set to true here, so one instance with IsBlade sets it for every instance.
	/// </summary>
	public static bool blade;

	public instantiateFatPlant () {
		IsBlade = true;
		wasOutside = true;
	}
	
	public virtual void Start () {
		state1 = false;
		player = GameObject.FindWithTag("Trigger").transform;
		if (IsBlade)
		{
			blade = true;
		}
	}
	
	public virtual void FixedUpdate () {
		if (FatPlant.movePlat)
		{
			state1 = true;
		}
		float distance = Vector3.Distance(transform.position, player.position);
		if (distance < vision)
		{
		    if (wasOutside)
	        {
		        currentPlant = (GameObject) Object.Instantiate(plantPrefab, transform.position, transform.rotation);
	        }
			if (mirror)
			{
				Vector3 scale = currentPlant.transform.localScale;
				scale.x = -1;
				currentPlant.transform.localScale = scale;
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
