/*
 * Follows the player with a smoothed camera and switches the followed object for scripted moments.
 * Update eases the camera toward the target plus offsets. FixedUpdate polls shared static flags
 * for rocket, death, level end, pollen shaking and floating plants, and starts the matching
 * coroutine. Death and level end fade through an instantiated fade object and set onceFade, which
 * freezes following until it is cleared. Timer and Floating hand the target to a Pollen- or
 * floating-tagged object and take control from the player for a while.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CameraController : MonoBehaviour
{
	
	public float offsetX;
	public static float offsetY = 0.79f;
	public int YSmooth = 3;
	public float maximumDistance = 2.4f;
	public int playerVelocity = 4;


	
	private bool pollen = true;
	private bool canJump = true;
	
	GameObject target;
	public GameObject loading; 
	GameObject loadingP;
	public static bool endLevel;
	public GameObject fadeObj;
	GameObject FadeObjIn;
	bool onceFade;
	
	bool solo;
	
	float movementX;
	float movementY;
	float maximumDistanceY = 2;
	

	bool UW;
	bool camReposition;


	public IEnumerator Start()
	{
		FadeObjIn = (GameObject)Instantiate(fadeObj, transform.position + new Vector3 (0, 0, 0.5f), Quaternion.identity);
		FadeObjIn.transform.parent = transform;
		Destroy(FadeObjIn,2);

		if (!target)
			target = GameObject.FindWithTag ("Player");

		// Level 7 and later use a lower vertical offset and a stiffer vertical follow. They also
		// set UW, which changes how rocket mode adjusts the camera.
		if (PlayerPrefs.GetInt("level") >= 7) 
		{
		  offsetY = 0.3f; 
		  YSmooth = 25;
		  canJump = false;
		  UW = true;
		}
		else 
		{
		// Only an exact 1024x768 screen gets the larger 1.45 orthographic size.
		if (Screen.width == 1024 && Screen.height == 768)
		camera.orthographicSize = 1.45f;
		else camera.orthographicSize = 1.35f;
		offsetY = 0.79f;
		}
	
		transform.position = new Vector3(transform.position.x, transform.position.y, -3.2f);
		onceFade = false;

		

		// After half a second the camera snaps to the target's x and y while keeping its z of
		// -3.2.
		yield return new WaitForSeconds (0.5f);

		transform.position = new Vector3(target.transform.position.x, transform.position.y, transform.position.z);
		transform.position = new Vector3(transform.position.x, target.transform.position.y, transform.position.z);
	
	}
	
	public void Update () 
	{
		if (!onceFade)
		{
		
		// Speed scales with distance. With the player 1.2 units ahead and maximumDistance 2.4,
		// movementX is 0.5, so the camera moves 0.5 * 4 = 2 units per second.
		movementX = (target.transform.position.x + offsetX - transform.position.x) / maximumDistance;

		movementY = (target.transform.position.y + offsetY - transform.position.y) / maximumDistanceY;
		
			transform.position += new Vector3 (movementX * playerVelocity * Time.deltaTime, movementY * YSmooth * Time.smoothDeltaTime, 0);
		}
		
	}
	
	public void FixedUpdate()
	{
		
		if (CharacterControler2D.rocket || CharacterControlerDive.rocket)
		{
		camera.orthographicSize = 1.38f;
		offsetX = 1.5f;

			if (UW) 
				YSmooth = 25;
			else offsetY = 0.2f;
			
		}
		
		if (CharacterControler2D.die && !onceFade)
			StartCoroutine(FadeOut());
		
		if (endLevel  && !onceFade)
			{
			StartCoroutine(EndLevel());
			} 
		
		// pollen is cleared while a Timer runs, so one shaking starts a single Timer.
		if (GoodPollen.shaking && pollen)
			StartCoroutine(Timer());
		
		if (floatingplant.floatActivate)
			StartCoroutine(Floating());
		
	}
	
	public IEnumerator FadeOut()
	{
		onceFade = true;
		
		FadeObjIn = (GameObject)Instantiate(fadeObj, transform.position + new Vector3 (0, 0, 0.5f), Quaternion.identity);
		FadeObjIn.transform.parent = transform;
		FadeObjIn.animation.Play("fadeIn");

		yield return new WaitForSeconds(1.3f);
		
		
		transform.position = new Vector3(target.transform.position.x, transform.position.y, transform.position.z);
		transform.position = new Vector3(transform.position.x, target.transform.position.y, transform.position.z);
		
		FadeObjIn.animation.Play("fadeOut");
		
		Destroy(FadeObjIn,3);

		// Clearing onceFade half a second after the fade-out starts resumes following and allows a
		// new death fade.
		yield return new WaitForSeconds(0.5f);

		onceFade = false;
		
	}
	
	public IEnumerator Timer()
	{
	pollen = false;
	yield return new WaitForSeconds(0.4f);
	target = GameObject.FindWithTag ("Pollen");
	CharacterControler2D.isControllable = false;
	yield return new WaitForSeconds(8.8f);
	target = GameObject.FindWithTag ("Player");
	CharacterControler2D.isControllable = true;
	GoodPollen.shaking = false;
	pollen = true;
	}
	
	public IEnumerator Floating()
	{
	if (floatingplant.floatActivate)
	{
	yield return new WaitForSeconds(0.4f);
	target = GameObject.FindWithTag ("floating");
	CharacterControler2D.isControllable = false;
	yield return new WaitForSeconds(4);
	target = GameObject.FindWithTag ("Player");
	CharacterControler2D.isControllable = true;
	floatingplant.floatActivate = false;
	}
	}
	




	public IEnumerator EndLevel()
	{
		onceFade = true;
		yield return new WaitForSeconds(1.1f);
	
		FadeObjIn = (GameObject)Instantiate(fadeObj, transform.position + new Vector3 (0, 0, 0.5f), Quaternion.identity);
		FadeObjIn.transform.parent = transform;
		FadeObjIn.animation.Play("fadeIn");
		
		yield return new WaitForSeconds(1.1f);

		Loading();
	}
	
	/// <summary>
	/// solo limits this camera to creating a single loading object. Clearing endLevel stops the end
	/// sequence from restarting.
	/// </summary>
	public void Loading()
	{
    if (!solo)
	loadingP = (GameObject)Instantiate(loading, transform.position + new Vector3 (0, 0, 3), transform.rotation);
	solo = true;
	onceFade = false;
	endLevel = false;
	}
}
