/*
 * Resets the shared level-change flags when anything enters this trigger.
 */
using UnityEngine;

[System.Serializable]
public class LevelChReset : MonoBehaviour {

	public virtual void OnTriggerEnter(Collider other) 
	{
		if (other.gameObject.tag == "Trigger") 
		{
			// Only the "Trigger" object resets contract; the lines below run for any collider.
			LevelChange.contract = false;
		}
		//Reset for Twin block
		LevelChange.twin = false;
		instantiateFatPlant.state1 = false;
		CharacterControler2D.ladder = false;
		LevelChangeContract.contract = true;
		LevelChangeContract.twin = false;
	}
}
