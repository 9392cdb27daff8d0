/*
 * Spawns a prefab here while the Player-tagged object is within vision and destroys it on leaving.
 * While the player is in range, it forces the plant's x scale to -1 or 1 each step according to
 * mirror. Start also copies mirror into the static lookRight.
 */
using UnityEngine;

[System.Serializable]
public class InstantiatePShooter : MonoBehaviour {
	public float vision;
	public string gizmoName;
	public GameObject plantPrefab;
	public bool mirror;
	
	private Transform player;
	private GameObject currentPlant;
	private bool wasOutside;
	/// <summary>
	/// Static and written by every instance in Start, so with several shooters it holds the mirror
	/// value of whichever started last.
	/// </summary>
	public static bool lookRight;

	public InstantiatePShooter () {
		wasOutside = true;
	}
	
	public virtual void Start () {
		player = GameObject.FindWithTag("Player").transform;
		if (mirror)
			lookRight = true;
		else
			lookRight = false;
	}
	
	public virtual void FixedUpdate () {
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
				// Overwrites x with exactly -1, dropping any other x magnitude the prefab had.
				scale.x = -1;
				currentPlant.transform.localScale = scale;
			}
			else
			{
				Vector3 scale = currentPlant.transform.localScale;
				scale.x = 1;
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
