/*
 * Moves the player during a dive section by the joystick axes each frame, flipping its x scale to
 * face the stick direction. While the static rocket flag is set, it instead keeps the player
 * within one unit of the object tagged "path" and turns it toward that object's rotation. Static
 * flags on other classes start coroutines: hit flags push the player and suspend control, die
 * respawns it at one of two tagged save points, slow lowers speed for 3 s, and windAction spawns a
 * wind object at bulletPoint. Slow, Impact and Wind clear the flags that started them when they
 * end.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class moveDiveMirror : MonoBehaviour
{

	/// <summary>
	/// World units moved per frame at full stick deflection, so h = 1 moves 0.02 units each frame;
	/// Slow later restores 0.02, or 0.055 on iPhone 3G.
	/// </summary>
	public	float			PlayerSpeed	=	0.02f;
	
	public	GameObject		windObject;
	public	GameObject		windObject1;
	public	Transform		bulletPoint;

	private	GameObject		wind;
	
	/// <summary>
	/// Last facing direction, which Wind uses to pick its prefab.
	/// </summary>
	bool lookR	=	true;
	/// <summary>
	/// Set while a Wind coroutine runs, so one wind spawns while windAction stays set.
	/// </summary>
	bool once;
	
	// Joystick
	float	h;
	float	v;
	
	/// <summary>
	/// True for the first 2 s after InitialRespawn places the player; a respawn in that time uses
	/// the menu save point.
	/// </summary>
	bool fromMenu;
	bool respawning;
	GameObject savedPlayerPosition;
	GameObject savedPlayerPositionIngame;
	
	//Optimisation
	bool iP3G =	false;
	
	void Start ()
	{	
		savedPlayerPosition	=	GameObject.FindWithTag("savePos");
		savedPlayerPositionIngame = GameObject.FindWithTag("savePosIngame");
		
		fromMenu = true;
				
		// iphone optimisation
		if (iPhoneSettings.generation == iPhoneGeneration.iPhone3G)
			iP3G	=	true;
		
		// The wait inside the coroutine begins after Start returns.
		StartCoroutine (InitialRespawn ());
	}
	
	void Update ()
	{	

		h	=	Joystick.movementH;
		v	=	Joystick.movementY;
		
		// The ±0.1 dead zone leaves facing unchanged for small stick input.
		if (h >= 0.1f){
			transform.localScale = new Vector3(1, 1, 1);
			lookR = true;
		}
		if (h <= -0.1f){
			transform.localScale = new Vector3(-1, 1, 1);
			lookR = false;
		}
		
		// Velocity is cleared every frame, so only the direct position changes below move the
		// player.
		rigidbody.velocity	=	new Vector3 (0f, 0f, 0f);
		// A new Impact starts every frame while either hit flag stays set, until Impact clears it
		// 0.38 s later.
		if (CharacterControler2D.hitRight || CharacterControler2D.hitLeft)
			StartCoroutine(Impact());
		
		// players inputs
		if (CharacterControlerDive.isControllable)		
			if (CharacterControlerDive.rocket)
				Rocket();
			else {
				// Normal swimming forces z to 0, while Rocket keeps the current z.
				transform.position = new Vector3 (transform.position.x + h * PlayerSpeed, transform.position.y, 0);
				transform.position = new Vector3 (transform.position.x, transform.position.y + v * PlayerSpeed, 0);
			
			}

				
		if (CharacterControler2D.windAction && !once)	StartCoroutine(Wind());			
		
	}	
	
	void FixedUpdate () {
		
		// These checks run every physics step while the flag stays set, so a new coroutine starts
		// each step until the flag clears; respawning keeps the respawn to one.
		if (CharacterControler2D.die && !respawning)		
			StartCoroutine(RRespawn());
		
		if (CharacterControler2D.slow)
			StartCoroutine(Slow());
	}
	
	IEnumerator Slow () {
		
		// iPhone 3G uses 0.03 while slowed and 0.055 afterwards.
		if (!iP3G)
			PlayerSpeed = 0.01f;
		else
			PlayerSpeed = 0.03f;
					
		yield return new WaitForSeconds (3);
		
		if (!iP3G)
			PlayerSpeed = 0.02f;
		else
			PlayerSpeed = 0.055f;
		
		CharacterControler2D.slow = false;
	}
	
	void Rocket () {
		transform.localScale = new Vector3(1, 1, 1);
		Transform path = GameObject.FindWithTag ("path").transform;
		
		transform.position = new Vector3 (transform.position.x + h * PlayerSpeed, transform.position.y, transform.position.z);
		transform.position = new Vector3 (transform.position.x, transform.position.y + v * PlayerSpeed, transform.position.z);
		
		// Clamps the player into a 2 by 2 square centred on the path; with the path at y = 3, y =
		// 4.3 becomes 4.
		if (transform.position.y <= path.position.y - 1){				
			transform.position = new Vector3(transform.position.x, path.position.y - 1, transform.position.z);
		}
		if (transform.position.y >= path.position.y + 1){
			transform.position = new Vector3(transform.position.x, path.position.y + 1, transform.position.z);
		}
		if (transform.position.x <= path.position.x - 1){
			transform.position = new Vector3(path.position.x - 1, transform.position.y, transform.position.z);
		}
		if (transform.position.x >= path.position.x + 1){
			transform.position = new Vector3(path.position.x + 1, transform.position.y, transform.position.z);
		}
		
		// Each frame turns 3.2% of the remaining angle toward the path's rotation.
		transform.rotation = Quaternion.Slerp (transform.rotation, path.rotation, 0.032f);
	}
	
	IEnumerator Impact(){
		if (CharacterControler2D.hitRight){
			if (!CharacterControlerDive.rocket)
				CharacterControlerDive.isControllable = false;
			
			// A one-frame nudge scaled by deltaTime: at 60 fps, about 0.017 units sideways and
			// 0.003 up.
			if (ForceHitRight.forceHitRight)
				transform.position = transform.position + new Vector3 (-1, 0.2f, 0) * Time.deltaTime;
			else
				transform.position = transform.position + new Vector3 (1, 0.2f, 0) * Time.deltaTime;
			// Control returns only after the 0.38 s wait.
			yield return new WaitForSeconds(0.38f);
			ForceHitRight.forceHitRight = false;
			CharacterControler2D.hitRight = false;			
			CharacterControlerDive.isControllable = true;
		}
		if (CharacterControler2D.hitLeft){
			if (!CharacterControlerDive.rocket)
				CharacterControlerDive.isControllable = false;
			
			if (ForceHitLeft.forceHitLeft)
				transform.position = transform.position + new Vector3 (1, 0.2f, 0) * Time.deltaTime;			
			else
				transform.position = transform.position + new Vector3 (-1, 0.2f, 0) * Time.deltaTime;	
				
			yield return new WaitForSeconds(0.38f);
			CharacterControler2D.hitLeft = false;
			ForceHitLeft.forceHitLeft = false;		
			CharacterControlerDive.isControllable = true;	
		}	
		
			
	}
	
	IEnumerator RRespawn () {
		respawning = true;
		yield return new WaitForSeconds (1.5f);
		h = 0;
		v = 0;
		if (!fromMenu)
			transform.position = savedPlayerPositionIngame.transform.position;
		else
			transform.position = savedPlayerPosition.transform.position;
		respawning = false;
		
		
	}	
	
	IEnumerator InitialRespawn () {
		yield return new WaitForSeconds (0.1f);		
		transform.position = savedPlayerPosition.transform.position + new Vector3 (0, 0, 0);		
		// As on land, for 2 s a respawn goes to the menu spawn point, after that to the in-game
		// checkpoint.
		yield return new WaitForSeconds (2);
		fromMenu = false;
	}
	
	IEnumerator Wind () {
		
		once = true;		
		
		if (!CharacterControlerDive.rocket) {
			if (!lookR)			
				wind = Instantiate (windObject, bulletPoint.position, transform.rotation) as GameObject;
			else
				wind = Instantiate (windObject1, bulletPoint.position, transform.rotation) as GameObject;	
		} else {
			// In rocket mode the wind always uses windObject1 and takes bulletPoint's rotation.
			wind = Instantiate (windObject1, bulletPoint.position, bulletPoint.rotation) as GameObject;				
		}
		
		// For 0.15 s the wind follows the player; then it is detached and stays where it is in the
		// world.
		wind.transform.parent = transform;
		
		yield return new WaitForSeconds (0.15f);
		wind.transform.parent = null;
		yield return new WaitForSeconds (0.2f);
		// The next wind can start 0.35 s after this one spawned; this one is destroyed 1.12 s
		// after that.
		CharacterControler2D.windAction = false;
		once = false;
		Destroy (wind, 1.12f);
	}
	
}
