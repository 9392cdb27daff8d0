/*
 * Makes a block follow LevelChange.readyToShrink. While it is true the block turns white and
 * becomes solid. While it is false the block turns green and becomes passable. UnderW blocks keep
 * their colour.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class LevelChangeBlock : MonoBehaviour {

	public bool UnderW;

	public virtual void FixedUpdate () 
	{
		// Both branches start new coroutines on every fixed step.
		if (LevelChange.readyToShrink == true) 
		{
			StartCoroutine ( Action () );
		}
		if (LevelChange.readyToShrink == false) 
		{
			StartCoroutine ( Action2() );
		}
	}

	public virtual IEnumerator ColorChange()
	{
		yield return new WaitForSeconds (0.8f);
		renderer.material.SetColor ("_Color", new Color (1, 1, 1, 1));
	}
	public virtual IEnumerator Action()
	{
		if (UnderW == false) 
		{
			StartCoroutine ( ColorChange() );
		}
		yield return new WaitForSeconds (2f);
		// The block becomes solid 2 seconds after shrink readiness is seen.
		collider.isTrigger = false;

	}															
	public virtual IEnumerator Action2() 										// See LevelChange.cs
	{															
		yield return new WaitForSeconds (0.8f);
		if (UnderW == false) 
		{
			renderer.material.SetColor ("_Color", new Color (0f, 0.7f, 0, 1));
		}
		yield return new WaitForSeconds (1.2f);
		// The block becomes passable 0.8 + 1.2 = 2 seconds later.
		collider.isTrigger = true;
	}
}
