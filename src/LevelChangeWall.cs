/*
 * Works the same way as LevelChangeBlock, but follows LevelChangeContract.readyToShrink. When true
 * the wall turns white and becomes solid after 2 seconds. When false it turns green and becomes
 * passable.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class LevelChangeWall : MonoBehaviour {

	public bool UnderW;

	public virtual void FixedUpdate () 
	{
		// A new coroutine starts on every fixed step while the flag is set.
		if (LevelChangeContract.readyToShrink == true) 
		{
			StartCoroutine ( Action () );
		}
		if (LevelChangeContract.readyToShrink == false) 
		{
			StartCoroutine ( Action2() );
		}
	}

	public virtual IEnumerator ColorChange()
	{
		yield return new WaitForSeconds (0.8f);
		// White is applied 0.8 seconds in, before the wall turns solid at 2 seconds.
		renderer.material.SetColor ("_Color", new Color (1, 1, 1, 1));
	}
	public virtual IEnumerator Action()
	{
		if (UnderW == false) 
		{
			StartCoroutine ( ColorChange() );
		}
		yield return new WaitForSeconds (2f);
		collider.isTrigger = false;

	}														
	public virtual IEnumerator Action2() 
	{															
		yield return new WaitForSeconds (0.8f);
		if (UnderW == false) 
		{
			renderer.material.SetColor ("_Color", new Color (0f, 0.7f, 0, 1));
		}
		yield return new WaitForSeconds (1.2f);
		collider.isTrigger = true;
	}
}
