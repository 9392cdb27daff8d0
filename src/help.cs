/*
 * Opens a help box in front of its button when tapped or clicked, and removes it once quitHelp.vo
 * is raised, clearing that flag again. The down counter goes from 1 to 3 on each open, as Help1
 * and its caller both add one, and only a value of 1 lets a tap open the box; closing puts it back
 * to 1. Touches are ignored while HelpScroll.helpHere is set.
 */
using UnityEngine;

[System.Serializable]
public class help : MonoBehaviour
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
			helpBoxP = (GameObject) Instantiate(helpBox, transform.position +
				new Vector3(0, 0, 0.15f) , transform.rotation);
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
