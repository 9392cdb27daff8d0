/*
 * Resume button for a paused game. A click, or a touch that starts on it while help is not shown,
 * sets Time.timeScale back to 1 and raises the static quitMenu flag for other code to act on. Its
 * rect is refreshed each frame from the screen size.
 */
using System;
using UnityEngine;
[Serializable]
public class continueSc : MonoBehaviour
{
	public static bool quitMenu;
	private GUITexture gui;
	private int delay;
	
	public continueSc()
	{
	}

	static continueSc()
	{
	}
	public virtual void Start()
	{
		gui = (GUITexture)GetComponent(typeof(GUITexture));
		gui.pixelInset = new Rect(Screen.width / 4, 0 - Screen.height / 2, Screen.width / 2.3f, Screen.height / 6.3f);
	}
	public virtual void OnMouseDown()
	{
		// Resetting timeScale here means the game runs again even before whatever reads quitMenu
		// reacts.
		Time.timeScale = 1;
		quitMenu = true;
	}
	public virtual void Update()
	{
		gui.pixelInset = new Rect(Screen.width / 4, 0 - Screen.height / 2, Screen.width / 2.3f, Screen.height / 6.3f);
		if (delay > 0) delay = delay - 1;
		if (delay == 0 && !HelpScroll.helpHere)
		{
			for (int i = 0; i < Input.touchCount; i = i + 1)
			{
				var touch = Input.touches[i];
				if ((touch.phase == TouchPhase.Began) && guiTexture.HitTest(touch.position))
				{
					Time.timeScale = 1;
					quitMenu = true;
				}
			}
		}
	}
}
