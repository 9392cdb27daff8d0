/*
 * Drives the flying plant: it arms once FlyingPlant.fly is set, and when the falling player comes
 * within jumperRadius of jumperPoint it latches on and sets CharacterControler2D.flying. While
 * latched, it follows the player at offset pos. endFlying or the player's death calls Terminate,
 * which spawns an explosion above the player and raises the static noPlantFly flag.
 */
using UnityEngine;

[System.Serializable]
public class FlyingPlantFly : MonoBehaviour
{
	
	private bool running;
	private bool wasInside;
	public static bool flyingControl;
	public Vector3 pos = new Vector3 (0.385F, 0.51F, -0.2F);
	public static bool endFlying;
	public float jumperRadius = 0.18F;
	public Vector3 jumperPoint = new Vector3 (0.4F, 0.57F, -0.6F);
	private Transform jumper;
	public GameObject ExploPrefab;
	private GameObject explosion;
	public static bool noPlantFly;
	private Transform myTransform;

	public virtual void Awake ()
	{
		myTransform = transform;

	}
	
	public virtual void Start ()
	{
		animation.Play ("Idle");
		jumper = GameObject.FindWithTag ("Player").transform;
	}
	
	public virtual void Update ()
	{
		if (FlyingPlant.fly && running == false)
						Deploy ();
		
		// jumperPoint is in local space, so the catch point moves and turns with the plant;
		// OnDrawGizmosSelected draws the same sphere.
		var jumperPosition = transform.TransformPoint(jumperPoint);
		
		if (wasInside == true && CharacterControler2D.isFalling == true && (Vector3.Distance (jumperPosition, jumper.transform.position)) < jumperRadius)
			Flying ();
		if (flyingControl == true)
			transform.position = jumper.transform.position - pos;

		if (endFlying == true || CharacterControler2D.die == true)
			Terminate ();
	}
	
	public virtual void Deploy ()
	{
		if (wasInside == false)
						running = true;
		animation.CrossFade ("Activate", 0.1F);
		Active ();
	}
	
	public virtual void Active ()
	{
		if (flyingControl == false) {
			wasInside = true;
			animation.PlayQueued ("Active", QueueMode.CompleteOthers);
		}
	}
	
	public virtual void Flying ()
	{
		flyingControl = true;
		animation.CrossFade ("Flying", 2);
		CharacterControler2D.flying = true;
	}
	
	public virtual void Terminate ()
	{
		noPlantFly = true;
		running = false;
		wasInside = false;
		flyingControl = false;
		endFlying = false;
		CharacterControler2D.flying = false;
		// The explosion appears 0.8 units above the player, with the player's rotation.
		explosion = Instantiate (ExploPrefab, jumper.transform.position + new Vector3 (0, 0.8F, 0), jumper.transform.rotation) as GameObject;
	}
	
	public virtual void OnDrawGizmosSelected ()
	{
		     
		Gizmos.color = Color.yellow;
		Gizmos.DrawWireSphere(transform.TransformPoint(jumperPoint), jumperRadius);
	}
		
}
