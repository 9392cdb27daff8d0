/*
 * Plays an activation animation and then sinks until it enters a FloatArea trigger; it destroys
 * itself once PollenBlockPlant.deleteBlock0 is set.
 */
using UnityEngine;

[System.Serializable]
public class FloatingDevice : MonoBehaviour
{
	private bool move = true;
	private GameObject floatArea;
	
	public virtual void Start ()
	{
		animation.Play("ActivateF");
		animation.PlayQueued ("IdleW",QueueMode.CompleteOthers);
	}
	
	public virtual void FixedUpdate ()
	{
		if (PollenBlockPlant.deleteBlock0 == true)
						Destroy (gameObject);
		
	}

	public virtual void Update ()
	{

		if (move == true) 
				transform.position = new Vector3 (transform.position.x, transform.position.y - 0.019F, transform.position.z);		
	}

	public virtual void OnTriggerEnter (Collider other)
	{
		if (other.gameObject.tag == "FloatArea")
			move = false;
	}
}
