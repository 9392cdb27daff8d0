/*
 * Skip button for the intro slideshow: a click or new touch waits 0.1 s, hides the button and
 * raises SlideShowIntro.loadLevel, and the button also hides itself whenever that flag is set by
 * anything else.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class skip1 : MonoBehaviour
{
	private GUITexture gui;
	private int delay;
	
	private int down = 1;
	
	void Start ()
	{
		gui = (GUITexture) GetComponent(typeof(GUITexture));
		gui.enabled = true;
		gui.pixelInset = new Rect(Screen.width*0.02f, Screen.height*0.01f, Screen.width/4.3f , Screen.height/8);
		down = 1;
		SlideShowIntro.loadLevel = false;
	}
	
	void OnMouseDown () 
	{
		if (down == 1)
			StartCoroutine(Back());
		// The counter rises on every click, so only the first click before Back finishes starts
		// it; Back then puts it back to 1.
		down +=1;
	}
	
	void Update ()
	{
		gui.pixelInset = new Rect(Screen.width*0.02f, Screen.height*0.01f, Screen.width/4.3f , Screen.height/8);
		if (delay > 0)
			delay--;
		
		if (delay == 0)
		{
		  for (int i = 0; i < Input.touchCount; ++i)
		  {
		   Touch touch = Input.touches[i];
		   
		   if (touch.phase == TouchPhase.Began && guiTexture.HitTest(touch.position) && down == 1)
		   {
				StartCoroutine(Back());
				down +=1;
			}
		  }
		}
		
		if (SlideShowIntro.loadLevel)
		  gui.enabled = false;
	}
	
	IEnumerator Back()
	{
		yield return new WaitForSeconds (0.1f);
		gui.enabled = false;
		SlideShowIntro.loadLevel = true;
		down = 1;
	}
	
}
