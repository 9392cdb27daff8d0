/*
 * Runs a five-slide sequence on a screen-sized GUITexture and then loads another scene. Update
 * starts SlideShow while solo is false. After the third image, unless large is set, LoadL loads
 * "Level02-1", or "Level03-1" when greenC is set. Otherwise the show reaches picture6 and, after
 * another wait, loads "MainMenu" through LoadEnd or LoadL1, chosen by endGame. Each loader shows
 * the load texture first.
 */
using System;
using System.Collections;
using Boo.Lang.Runtime;
using UnityEngine;
[Serializable]
public class SlideShowRed : MonoBehaviour
{
	public int timeSlide;
	public Texture2D picture2;
	public Texture2D picture3;
	public Texture2D picture4;
	public Texture2D picture5;
	public Texture2D picture6;
	public GameObject credits;
	public Texture2D load;
	public bool greenC;
	public bool large;
	public bool endGame;
	private bool solo;
	private GUITexture gui;

	public SlideShowRed() => timeSlide = 1;

	public virtual void Awake() => useGUILayout = false;

	public virtual void Start()
	{
		gui = (GUITexture)GetComponent(typeof(GUITexture));
		gui.pixelInset = new Rect(0, 0 - Screen.height, Screen.width, Screen.height);
	}
	public virtual void Update()
	{
		if (!solo) StartCoroutine_Auto(SlideShow());
	}
	public virtual IEnumerator SlideShow()
	{
		if (!solo)
		{
			yield return new WaitForSeconds(timeSlide);
			gui.guiTexture.texture = picture2;
			solo = true;
			yield return new WaitForSeconds(timeSlide);
			gui.guiTexture.texture = picture3;
			// With large false the level load overlaps the remaining slides. LoadL waits
			// timeSlide, the same as the next slide, so at the default 1 second the scene changes
			// about when picture4 appears.
			if (!large) StartCoroutine_Auto(LoadL());
			yield return new WaitForSeconds(timeSlide);
			gui.guiTexture.texture = picture4;
			yield return new WaitForSeconds(timeSlide);
			gui.guiTexture.texture = picture5;
			yield return new WaitForSeconds(timeSlide);
			gui.guiTexture.texture = picture6;
			yield return new WaitForSeconds(timeSlide);
			if (endGame) StartCoroutine_Auto(LoadEnd());
			if (!endGame) StartCoroutine_Auto(LoadL1());
		}
		yield break;
	}
	public virtual IEnumerator LoadL()
	{
		yield return new WaitForSeconds(timeSlide);
		gui.guiTexture.texture = load;
		if (!greenC) Application.LoadLevel("Level02-1");
		else Application.LoadLevel("Level03-1");
	}
	public virtual IEnumerator LoadL1()
	{
		yield return new WaitForSeconds(timeSlide);
		gui.guiTexture.texture = load;
		Application.LoadLevel("MainMenu");
	}
	public virtual IEnumerator LoadEnd()
	{
		yield return new WaitForSeconds(timeSlide);
		gui.guiTexture.texture = load;
		Application.LoadLevel("MainMenu");
	}
}
