/*
 * Turns game audio back on when its button is clicked or touched. It sets the shared
 * mainMenuMm.SiAudio flag and unpauses AudioListener, mirroring audioOff. The button rect is
 * recomputed from the screen size every frame.
 */
using System;
using UnityEngine;
[Serializable]
public class audioOn : MonoBehaviour
{
	private int delay;
	private GUITexture gui;

	public audioOn()
	{
	
	}

	public virtual void Start()
	{
		gui = (GUITexture)GetComponent(typeof(GUITexture));
		gui.pixelInset = new Rect(Screen.width / 4, 0 - Screen.height / 2, Screen.width / 2.3f, Screen.height / 6.3f);
	}
	public virtual void OnMouseDown()
	{
		mainMenuMm.SiAudio = true;
		AudioListener.pause = false;
	}
	public virtual void Update()
	{
		gui.pixelInset = new Rect(Screen.width / 4, 0 - Screen.height / 2, Screen.width / 2.3f, Screen.height / 6.3f);
		// The same touch test as audioOff; several touches beginning on the button in one frame
		// simply repeat the same assignments.
		if (delay > 0) delay = delay - 1;
		if (delay == 0)
		{
			for (int i = 0; i < Input.touchCount; i = i + 1)
			{
				var touch = Input.touches[i];
				if ((touch.phase == TouchPhase.Began) && guiTexture.HitTest(touch.position))
				{
					mainMenuMm.SiAudio = true;
					AudioListener.pause = false;
				}
			}
		}
	}
}
