/*
 * Lowers this object by 0.8 and stretches its y scale to 9.2 once FatPlant.movePlat is set,
 * checked every frame; onlyOne keeps the offset from repeating. If movePlat is clear at Start,
 * Recover sets the y scale to 1.05 without moving the object.
 */
using UnityEngine;

[System.Serializable]
public class movePlat : MonoBehaviour {
	private bool onlyOne;

	public movePlat () {
		onlyOne = true;
	}
	
	public virtual void Start () {
		if (!FatPlant.movePlat)
		{
			Recover();
		}
	}
	
	public virtual void Update () {
		if (FatPlant.movePlat)
		{
			Wait();
		}
	}
	
	public virtual void Wait () {
		if (onlyOne)
        	transform.position = transform.position + new Vector3(0, -0.8f, 0);
		Vector3 scale = transform.localScale;
		scale.y = 9.2f;
		transform.localScale = scale;
		onlyOne = false;
	}
	
	public virtual void Recover () {
		if (!onlyOne)
			transform.position = transform.position - new Vector3(0, 0.8f, 0);
		Vector3 scale = transform.localScale;
		scale.y = 1.05f;
		transform.localScale = scale;
		onlyOne = true;
	}
}
