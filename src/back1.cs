/*
 * Back button that closes a settings view. Start clears the static quitSttgs flag, and Back sets
 * it again 0.2 seconds after a click or touch, then destroys this button's GameObject. continueMm
 * watches quitSttgs and closes its map when it turns true. Touches are ignored while
 * HelpScroll.helpHere is set.
 */
using System;
using System.Collections;
using UnityEngine;
[Serializable]
public class back1 : MonoBehaviour
{
	public back1()
	{
	}
	public static bool quitSttgs = true;
	private GUITexture gui;
	private int delay;
	public virtual void Awake() => useGUILayout = false;
	public virtual void Start()
	{
		quitSttgs = false;
		gui = (GUITexture)GetComponent(typeof(GUITexture));
		gui.pixelInset = new Rect(Screen.width * 0.3f, 0 - Screen.height * 0.48f, Screen.width / 3.3f, Screen.height / 6.5f);
	}
	public virtual void OnMouseDown()
	{
		StartCoroutine_Auto(Back());
		gui.pixelInset = new Rect(Screen.width * 0.3f, 0 - Screen.height * 0.48f, Screen.width / 3.3f, Screen.height / 6.5f);
	}
	public virtual IEnumerator Back()
	{
		yield return new WaitForSeconds(0.2f);
		quitSttgs = true;
		UnityEngine.Object.Destroy(gameObject);
	}
	public virtual void Update()
	{
		// Each frame this rect replaces the one set in Start and OnMouseDown, so it is the one
		// that stays on screen.
		gui.pixelInset = new Rect(Screen.width / 4, 0 - Screen.height / 2, Screen.width / 3.3f, Screen.height / 6.5f);
		if (delay > 0) delay = delay - 1;
		if (delay == 0 && !HelpScroll.helpHere)
		{
			for (int i = 0; i < Input.touchCount; i = i + 1)
			{
				var touch = Input.touches[i];
				if ((touch.phase == TouchPhase.Began) && guiTexture.HitTest(touch.position)) StartCoroutine_Auto(Back());
			}
		}
	}
}
