/*
 * Waits one second after the object starts, then loads the scene named MainMenu.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class LoadMainMenu : MonoBehaviour
{
	public LoadMainMenu()
	{
	}

	public virtual IEnumerator Start()
	{
		yield return new WaitForSeconds(1);
		Application.LoadLevel("MainMenu");
	}

	public virtual void Main()
	{
	}
}
