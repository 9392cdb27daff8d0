/*
 * Plays an intro slideshow on a screen-sized GUITexture while a one-shot audio clip plays, then
 * shows a loading image and loads "Level01-1". The slideshow steps through seven textures at
 * timeSlide-second intervals. Update drives it: while solo is false it starts SlideShow, and once
 * the static loadLevel flag is set it starts LoadL1. LoadL1 stops the audio and stores 0 under the
 * "Intro" PlayerPrefs key before the scene change.
 */
using System;
using System.Collections;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class SlideShowIntro : MonoBehaviour
{
	/// <summary>
	/// Seconds each slide stays up, passed to WaitForSeconds. SlideShow waits eight times, so with
	/// the default of 1 LoadL1 starts about 8 seconds after the first slide change begins.
	/// </summary>
	public int timeSlide;
	
	public static bool loadLevel;
	
	public Texture2D picture2;
	
	public Texture2D picture3;
	
	public Texture2D picture4;
	
	public Texture2D picture5;
	
	public Texture2D picture6;
	
	public Texture2D picture7;
	
	public Texture2D picture8;
	
	public Texture2D load;
	
	public AudioClip im1Audio;
	
	private bool solo;
	
	private GUITexture gui;

	public SlideShowIntro()
	{
		timeSlide = 1;
	}

	static SlideShowIntro()
	{
	}
	
	public virtual void Awake()
	{
		iPhoneKeyboard.autorotateToPortrait = false;
		iPhoneKeyboard.autorotateToPortraitUpsideDown = false;
		iPhoneKeyboard.autorotateToLandscapeLeft = false;
		iPhoneKeyboard.autorotateToLandscapeRight = false;
		useGUILayout = false;
	}
	
	public virtual IEnumerator Start()
	{
		gui = (GUITexture)GetComponent(typeof(GUITexture));
		// The inset is sized to the current screen and shifted down by its full height. It is set
		// once here, so later resolution changes are not followed.
		gui.pixelInset = new Rect(0, 0 - Screen.height, Screen.width, Screen.height);
		yield return new WaitForSeconds(0.05f);
		audio.PlayOneShot(im1Audio);
	}
	
	public virtual void Update()
	{
		if (!solo)
		{
			StartCoroutine_Auto(SlideShow());
		}
		if (loadLevel)
		{
			StartCoroutine_Auto(LoadL1());
		}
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
			yield return new WaitForSeconds(timeSlide);
			gui.guiTexture.texture = picture4;
			yield return new WaitForSeconds(timeSlide);
			gui.guiTexture.texture = picture5;
			yield return new WaitForSeconds(timeSlide);
			gui.guiTexture.texture = picture6;
			yield return new WaitForSeconds(timeSlide);
			gui.guiTexture.texture = picture7;
			yield return new WaitForSeconds(timeSlide);
			gui.guiTexture.texture = picture8;
			yield return new WaitForSeconds(timeSlide);
			StartCoroutine_Auto(LoadL1());
		}
		yield break;
	}
	
	public virtual IEnumerator LoadL1()
	{
		audio.Stop();
		loadLevel = true;
		PlayerPrefs.SetInt("Intro", 0);
		yield return new WaitForSeconds(0.05f);
		gui.guiTexture.texture = load;
		solo = false;
		Application.LoadLevel("Level01-1");
	}
}
