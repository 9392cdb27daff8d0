/*
 * Spawns a flying plant when the player presses action inside this trigger, and resets once the
 * static FlyingPlantFly.noPlantFly flag is raised. The static fly flag tells the spawned plant to
 * start, and running blocks another spawn until Regenerate.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class FlyingPlant : MonoBehaviour
{
	
	public GameObject plantPrefab;
	public AudioClip ActionAudio;
	private bool running;
	private bool wasInside;
	public static bool fly;
	private GameObject flyingPlant;
	
	public virtual void Start ()
	{
		
		animation.Play ("Idle");
	}

	public virtual void OnTriggerStay (Collider other)
	{
		if (other.gameObject.tag == "Trigger" && CharacterControler2D.action == true && running == false)
			StartCoroutine (Deploy ());
		
	}
	
	public virtual void Update ()
	{
		if (FlyingPlantFly.noPlantFly == true)
			Regenerate ();
	}
	
	public virtual IEnumerator Deploy ()
	{
		// wasInside is still false on the first deploy, so fly is set then; Active sets wasInside
		// right after.
		if(wasInside == false)
		fly = true;
		running = true;
		animation.CrossFade ("Activate", 0.1F);
		flyingPlant = Instantiate (plantPrefab, transform.position + new Vector3 (0, 0, 0.5F), transform.rotation) as GameObject;
		Active ();
		yield return new WaitForSeconds (0.3F);
		audio.clip = ActionAudio;
		audio.Play();
	}
	
	public virtual void Active ()
	{
		wasInside = true;
		animation.PlayQueued ("Active", QueueMode.CompleteOthers);
	}
	
	public virtual void Regenerate ()
	{
		fly = false;
		running = false;
		animation.CrossFade ("Deactivate", 0.2F);
		wasInside = false;
		animation.PlayQueued ("Idle", QueueMode.CompleteOthers);
		Destroy (flyingPlant);
		// Clearing the flag makes Regenerate run once for each raise rather than every frame.
		FlyingPlantFly.noPlantFly = false; 
	}
	
}
