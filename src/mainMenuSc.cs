/*
 * Continue button: a click or a new touch inside its rect undoes the pause, clears info1.quitMm so
 * the menu shows again, and loads the MainMenu level behind a loading image. Touches are ignored
 * while HelpScroll.helpHere is set.
 */
using UnityEngine;

[System.Serializable]
public class mainMenuSc : MonoBehaviour
{
	private GUITexture gui;
	public GameObject loading;
	private GameObject loadingP;
	private int delay;
	
	void Start() 
	{
		gui = (GUITexture) GetComponent(typeof(GUITexture));
		gui.pixelInset = new Rect(Screen.width/4, (0 - Screen.height)/2, Screen.width/2.3f , Screen.height/6.3f);
	}
	
	void OnMouseDown () 
	{
		Continue();
	}
	
	void Update()
	{
		gui.pixelInset = new Rect(Screen.width/4, (0 - Screen.height)/2, Screen.width/2.3f , Screen.height/6.3f);
		if (delay > 0)
			delay--;
	
		if (delay == 0 && HelpScroll.helpHere == false)
		{
		  for (int i = 0; i < Input.touchCount; ++i)
		  {
		   Touch touch = Input.touches[i];
		   
		   if (touch.phase == TouchPhase.Began && guiTexture.HitTest(touch.position))
				Continue();
		  }
		}
	}
	
	
	void Continue() 
	{
		AudioListener.pause = false;
		// Undoes the audio pause and near-zero timeScale that menu sets when it opens.
		Time.timeScale = 1;
		info1.quitMm = false;
		loadingP = (GameObject) Instantiate(loading, transform.position + new Vector3(0, 0, 3), transform.rotation);
		Application.LoadLevel("MainMenu");
	}
}
