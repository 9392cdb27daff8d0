/*
 * Continue button on the map. A click or touch reads the saved "level" number and loads its scene,
 * or briefly shows a not-played notice when the number is 0. Update refreshes level every frame
 * and, when back1.quitSttgs is set, closes the map and this button through QuitMap. solo keeps the
 * loading or notice image from being spawned twice.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class continueMm : MonoBehaviour
{
	private int delay;
	
	private GUITexture gui;
	
	private bool solo;
	
	public GameObject loading;
	
	private GameObject loadingP;
	
	public GameObject noplay;
	
	private GameObject noplayP;
	
	private int level;
	
	/// <summary>
	/// The map image that continueMap opened with this button; it closes with the map.
	/// </summary>
	public GameObject map;
	
	public continueMm()
	{
	}
	
	public virtual void Start()
	{
		gui = (GUITexture)GetComponent(typeof(GUITexture));
		gui.pixelInset = new Rect(Screen.width / 4, 0 - Screen.height / 2, Screen.width / 2.5f, Screen.height / 6.5f);
	}
	
	public virtual void OnMouseDown()
	{
		StartCoroutine_Auto(Continue());
	}
	
	public virtual void Update()
	{
		gui.pixelInset = new Rect(Screen.width / 4, 0 - Screen.height / 2, Screen.width / 2.5f, Screen.height / 6.5f);
		if (delay > 0)
		{
			delay = delay - 1;
		}
		if (delay == 0 && !HelpScroll.helpHere)
		{
			for (int i = 0; i < Input.touchCount; i = i + 1)
			{
				Touch touch = Input.touches[i];
				if (touch.phase == TouchPhase.Began && guiTexture.HitTest(touch.position))
				{
					StartCoroutine_Auto(Continue());
				}
			}
		}
		if (back1.quitSttgs)
		{
			StartCoroutine_Auto(QuitMap());
		}
		// Continue reads level both before and after its 0.1 second wait, so this cached value
		// decides both the loading image and the scene.
		level = PlayerPrefs.GetInt("level");
	}
	
	public virtual IEnumerator QuitMap()
	{
		yield return new WaitForSeconds(0.01f);
		// Closing the map hands the screen back to the main menu that continueMap hid; flipping
		// audioSwich against SiAudio rebuilds the sound icon, as info1 does for the info menu.
		info1.quitMm = false;
		mainMenuMm.audioSwich = !mainMenuMm.SiAudio;
		UnityEngine.Object.Destroy(map);
		UnityEngine.Object.Destroy(gameObject);
	}
	
	public virtual IEnumerator Continue()
	{
		if (!solo)
		{
			// Only a saved level gets the loading image; with 0, NotPlay spawns the notice
			// instead.
			if (level != 0)
			{
				loadingP = (GameObject)UnityEngine.Object.Instantiate(loading, transform.position + new Vector3(0, 0, 3), transform.rotation);
				solo = true;
			}
		}
		yield return new WaitForSeconds(0.1f);
		// Levels map three per world: 1–3 to Level01-1..3, 4–6 to Level02, 7–9 to Level03, so 5
		// loads "Level02-2". Other nonzero values load nothing.
		if (level == 0) StartCoroutine_Auto(NotPlay());
		if (level == 1) Application.LoadLevel("Level01-1");
		if (level == 2) Application.LoadLevel("Level01-2");
		if (level == 3) Application.LoadLevel("Level01-3");
		if (level == 4) Application.LoadLevel("Level02-1");
		if (level == 5) Application.LoadLevel("Level02-2");
		if (level == 6) Application.LoadLevel("Level02-3");
		if (level == 7) Application.LoadLevel("Level03-1");
		if (level == 8) Application.LoadLevel("Level03-2");
		if (level == 9) Application.LoadLevel("Level03-3");
	}
	
	public virtual IEnumerator NotPlay()
	{
		if (!solo)
		{
			noplayP = (GameObject)UnityEngine.Object.Instantiate(noplay, transform.position + new Vector3(0, 0, 3), transform.rotation);
			solo = true;
			// After 2 seconds the notice is removed and solo is cleared, so another press can show
			// it again.
			yield return new WaitForSeconds(2);
			UnityEngine.Object.Destroy(noplayP);
			solo = false;
		}
	}
}
