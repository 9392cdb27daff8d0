/*
 * New Game button: a click or a new touch inside its rect shows a loading image, clears
 * SlideShowIntro.loadLevel and loads the Intro level. Unlike the menu buttons, it does not check
 * HelpScroll.helpHere.
 */
using UnityEngine;

[System.Serializable]
public class newGameMm : MonoBehaviour
{
	private GUITexture gui;
	public GameObject loading;
	private GameObject loadingP;
	private int delay;
	
	void Start() 
	{
		gui = (GUITexture) GetComponent(typeof(GUITexture));
		gui.pixelInset = new Rect(Screen.width/4, (0 - Screen.height)/2, Screen.width/1.85f , Screen.height/6.2f);
	}
	
	void OnMouseDown () 
	{
		Intro();
	}
	
	void Intro() 
	{
		loadingP = (GameObject) Instantiate(loading, transform.position + new Vector3(0, 0, 3), transform.rotation);
		// Cleared so the Intro scene starts with the flag down; skip1 raises it, and hides itself
		// while it is set.
		SlideShowIntro.loadLevel = false;
		Application.LoadLevel("Intro");
	}
	
	void Update()
	{
		gui.pixelInset = new Rect(Screen.width/4, (0 - Screen.height)/2, Screen.width/1.85f , Screen.height/6.2f);
		if (delay > 0)
			delay--;
	
		if (delay == 0)
		{
		  for (int i = 0; i < Input.touchCount; ++i)
		  {
		   Touch touch = Input.touches[i];
		   
		   if (touch.phase == TouchPhase.Began && guiTexture.HitTest(touch.position))
				Intro();
		  }
		}
	}
}
