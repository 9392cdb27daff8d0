/*
 * Makes this collider solid while floatingplant.PBrunning is set and a trigger otherwise, checked
 * on every physics step.
 */
using UnityEngine;

[System.Serializable]
public class FloatArea : MonoBehaviour
{
	 
	private Collider floatArea;
	
	public virtual void Awake ()
	{
		floatArea = collider;
	}
		
		public virtual void FixedUpdate ()
	{
		if(floatingplant.PBrunning == true)
			floatArea.isTrigger = false;
		else
			floatArea.isTrigger = true;
		
	
	}
}
