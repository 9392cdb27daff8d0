/*
 * Places and sizes a GUITexture relative to the current screen size each frame.
 */
using System;
using UnityEngine;

[Serializable]
public class sttingsScale : MonoBehaviour
{
	private GUITexture gui;

	public sttingsScale()
	{
	}

	public virtual void Start()
	{
		gui = (GUITexture)GetComponent(typeof(GUITexture));
		gui.pixelInset = new Rect(Screen.width * 0.3f, (0 - Screen.height) * 0.48f, Screen.width / 3.3f, Screen.height / 6.5f);
	}

	public virtual void Update()
	{
		// At 1280 by 720 the inset is x 384, y -345.6, width about 387.9 and height about 110.8,
		// so it follows resolution changes.
		gui.pixelInset = new Rect(Screen.width * 0.3f, (0 - Screen.height) * 0.48f, Screen.width / 3.3f, Screen.height / 6.5f);
	}

	public virtual void Main()
	{
	}
}
