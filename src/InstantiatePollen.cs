/*
 * Drops a Pollen-tagged prefab 0.3 seconds after GoodPollen.shaking is seen with the player within
 * vision, and removes it 12 seconds later. onlyOne is raised when the chain starts and cleared
 * only by NotPollen. So each spawner has at most one pollen at a time, starting one every 12.3
 * seconds at most.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class InstantiatePollen : MonoBehaviour {
	public GameObject pollen;
	private bool onlyOne;
	private GameObject currentPollen;
	public float vision;
	private Transform player;
	private bool wasOutside;

	public InstantiatePollen () {
		wasOutside = true;
	}
	
	public virtual	void Start () {
		player = GameObject.FindWithTag("Player").transform;
	}
	
	public virtual	void FixedUpdate () {
		float distance = Vector3.Distance(transform.position, player.position);
		if ((GoodPollen.shaking) && (!onlyOne) && (distance < vision))
		{
			StartCoroutine(Pollen());
			wasOutside = false;
			onlyOne = true;
		}
	}
	
	public virtual IEnumerator Pollen () {
		yield return new WaitForSeconds(0.3f);
		currentPollen = (GameObject) Object.Instantiate(pollen, transform.position, transform.rotation);
		currentPollen.tag = "Pollen";
		StartCoroutine(NotPollen());
	}
	
	public virtual IEnumerator NotPollen () {
		// Counted from the spawn, not from the shake that triggered it.
		yield return new WaitForSeconds(12);
		Destroy(currentPollen);
		wasOutside = true;
		onlyOne = false;
	}
	
	public virtual void OnDrawGizmosSelected () {
		Gizmos.color = new Color(0, 1, 1);
		Gizmos.DrawWireSphere(transform.position, vision);
	}
}
