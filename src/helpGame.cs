/*
 * Opens a help box at its button's own position when tapped or clicked, and removes it once
 * quitHelp.vo is raised, clearing that flag. Each open takes down from 1 to 3, as Help1 and its
 * caller both add one; only 1 allows opening, and closing resets it. Touches are ignored while
 * HelpScroll.helpHere is set.
 */
using UnityEngine;

[System.Serializable]
public class helpGame : MonoBehaviour
{
	public GameObject helpBox;
	private GameObject helpBoxP;
	private int down = 1;
	private bool solo;
	private GUITexture gui;
	private int delay;
	
	void Start() 
	{
		gui = (GUITexture) GetComponent(typeof(GUITexture));
		gui.pixelInset = new Rect(Screen.width/4, (0 - Screen.height)/2, Screen.width/2.3f , Screen.height/6.3f);
		
	}
	
	void OnMouseDown () 
	{
		if (down == 1)
		{
			Help1();
			down +=1;
		}
	}

	void Help1 () 
	{
		if (!solo)
		{
			helpBoxP = (GameObject) Instantiate(helpBox, transform.position, transform.rotation);
			solo = true;
			down +=1;
		}
	}
	
	void QuitHelp () 
	{
		if (solo)
		{
			Destroy(helpBoxP);
			solo = false;
			down = 1;
			quitHelp.vo = false;
		}
	}
	
	void Update () 
	{
		// Recomputed every frame so the rect follows the current screen size; at 1024 by 768 it is
		// x 256, y -384, about 445 wide and 122 high.
		gui.pixelInset = new Rect(Screen.width/4, (0 - Screen.height)/2, Screen.width/2.3f , Screen.height/6.3f);
		
		if (delay > 0)
			delay--;
		
		if (delay == 0 && HelpScroll.helpHere == false)
		{
		  for (int i = 0; i < Input.touchCount; ++i)
		  {
		   Touch touch = Input.touches[i];
		   
		   if (touch.phase == TouchPhase.Began && guiTexture.HitTest(touch.position))
		   {
		   		if (down == 1)
		   		{
					Help1();
					down +=1;
				}
			}
		  }
		}
		
		if (quitHelp.vo)
			QuitHelp ();
	}
}
