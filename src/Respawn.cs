/*
 * Checkpoint trigger that saves the player's restart point. On entry it stores x and y in
 * PlayerPrefs, shows a shake effect once, and moves two tagged marker objects onto this
 * checkpoint.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class Respawn : MonoBehaviour
{
	public GameObject shake;

	private GameObject shakeP;

	private bool solo;

	private GameObject SavePos;

	private GameObject SavePosIngame;

	private Transform myTransform;

	public bool inGame;

	public Respawn()
	{
	}

	public virtual void Awake()
	{
		myTransform = transform;
	}

	public virtual IEnumerator Start()
	{
		// SavePos and SavePosIngame stay null until this 0.1 second delay has passed.
		yield return new WaitForSeconds(0.1f);
		SavePos = GameObject.FindWithTag("savePos");
		SavePosIngame = GameObject.FindWithTag("savePosIngame");
	}

	public virtual IEnumerator OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == "Trigger")
		{
			if (!inGame)
			{
				// Only x and y are saved; inGame checkpoints skip the PlayerPrefs save and the
				// marker tagged savePos.
				PlayerPrefs.SetFloat("savedX", myTransform.transform.position.x);
				PlayerPrefs.SetFloat("savedY", myTransform.transform.position.y);
				StartCoroutine(SaveAnim());
				yield return new WaitForSeconds(0.2f);
				// Markers sit one unit toward negative z from the checkpoint.
				SavePos.transform.position = myTransform.transform.position - new Vector3(0, 0, 1);
			}
			// Runs at once when inGame is set, and 0.2 seconds later otherwise.
			SavePosIngame.transform.position = myTransform.transform.position - new Vector3(0, 0, 1);
		}
	}

	public virtual IEnumerator SaveAnim()
	{
		// solo limits the shake effect to the first save by this checkpoint.
		if (!solo && !inGame)
		{
			yield return new WaitForSeconds(0.1f);
			// Position scales with screen size: at 1000 by 600 it spawns at (0.8, 1.2, 4), and it
			// is destroyed after 2 seconds.
			shakeP = (GameObject)UnityEngine.Object.Instantiate(this.shake, new Vector3(Screen.width * 0.0008f, Screen.height * 0.002f, 4), transform.rotation);
			UnityEngine.Object.Destroy(shakeP, 2);
			solo = true;
		}
	}

	public virtual void Main()
	{
	}
}
