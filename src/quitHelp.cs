using UnityEngine;
using System.Collections;

[System.Serializable]
public class quitHelp : MonoBehaviour
{
	public static bool vo;

	private GUITexture gui;
	private int delay;
	
	void Start() 
	{
		gui = (GUITexture) GetComponent(typeof(GUITexture));
		gui.pixelInset = new Rect((Screen.width)/4,(0 - Screen.height)/2, (Screen.width/3.3f),(Screen.height/ 6.5f));
	}
	
	void OnMouseDown () 
	{
		StartCoroutine(QuitHelp());
		// Inset is recomputed in case the screen size changed since Start.
		gui.pixelInset = new Rect((Screen.width)/4,(0 - Screen.height)/2, (Screen.width/3.3f),(Screen.height/ 6.5f));
	}
	
	/// <summary>
	/// Waits 0.2 s so the closing tap is not seen by buttons underneath, then raises the shared
	/// close flag. The wait is scaled by timeScale, so it lasts 0.2 s of real time while paused too.
	/// </summary>
	IEnumerator QuitHelp () 
	{
		yield return new WaitForSeconds(0.2f * Time.timeScale);
		vo = true;
		Destroy(transform.gameObject);
	}
	
	void Update ()
	{
		gui.pixelInset = new Rect((Screen.width)/4,(0 - Screen.height)/2, (Screen.width/3.3f),(Screen.height/ 6.5f));
		
		if (delay > 0)
			delay--;
		
		if (delay == 0)
		{
		  for (int i = 0; i < Input.touchCount; ++i)
		  {
			Touch touch = Input.touches[i];
			   
			// Each touch starting inside the button closes help.
			if (touch.phase == TouchPhase.Began && guiTexture.HitTest(touch.position))
			  StartCoroutine(QuitHelp());
		  }
		}
	}
}
