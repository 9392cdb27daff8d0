/*
 * Pause button for gameplay: a tap or click opens a menu of three buttons after a 0.2 s wait,
 * taking player control away, dimming ambient light, pausing audio and slowing time almost to a
 * stop; a later tap or click closes it and restores each of these. continueSc.quitMenu, raised
 * elsewhere, also closes it. Touches and clicks are ignored while HelpScroll.helpHere is set.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class menu : MonoBehaviour
{
	public GameObject mainMenu;
	private GameObject mainMenuP;
	public GameObject continue1;
	private GameObject continue1P;
	public GameObject help1;
	private GameObject help1P;
	public static bool menuPaused;
	private int down = 1;
	private bool solo;
	private bool audioSwich = true;
	private GUITexture gui;
	private int delay;
	
	
	public float valueX = 0.43f;
	public float valueY = 1.04f;
	public float valueWide = 0.15f;
	public float valueHeight = 0.2f;
	
	void Awake()
	{
		useGUILayout = false;
	}
	
	void Start() 
	{
		continueSc.quitMenu = false;
		gui = (GUITexture) GetComponent(typeof(GUITexture));
		// Sized as fractions of the screen; at 1000 by 800 with the default values the rect is x
		// 430, y 832, 150 wide and 160 high.
		gui.pixelInset = new Rect(Screen.width*valueX, Screen.height*valueY, Screen.width*valueWide , Screen.height*valueHeight);
	}
	
	void OnMouseDown () 
	{
		// As with a touch, a click is ignored while a help screen covers the buttons.
		if (down == 1 && !HelpScroll.helpHere)
		{
			StartCoroutine(MainMenu());
			down +=1;
		}
	}
	
	void OnMouseUp()
	{
		// Only a release after MainMenu has run closes the menu; a release during its 0.2 s wait
		// sees down at 2 and does nothing.
		if (down == 3)
			StartCoroutine(QuitMainMenu());
	}
	
	IEnumerator MainMenu () 
	{
		CharacterControler2D.isControllable = false;
		CharacterControlerDive.isControllable = false;
		yield return new WaitForSeconds(0.2f);
		if (!solo && !HelpScroll.helpHere)
		{
			RenderSettings.ambientLight = new Color(0.5f, 0.5f, 0.5f);
			mainMenuP = (GameObject) Instantiate(mainMenu, transform.position + new Vector3(0.06f, 1.35f, 1), transform.rotation);
			continue1P = (GameObject) Instantiate(continue1, transform.position + new Vector3(0.06f, 1.15f, 1), transform.rotation);
			help1P = (GameObject) Instantiate(help1, transform.position + new Vector3(0.03f, 0.95f, 1), transform.rotation);
			solo = true;
			// With the one the caller added, down is now 3, the value that lets a release or touch
			// close the menu.
			down +=1;
			
			AudioListener.pause = true;
			menuPaused = true;
			Time.timeScale = 0.000001f;
		}
	}
	
	/// <summary>
	/// The wait is scaled by timeScale, so it lasts 0.1 s of real time while paused too. The help
	/// box is told to close first, while its help button is still there to close it.
	/// </summary>
	IEnumerator QuitMainMenu () 
	{
		if (solo)
		{
			quitHelp.vo = true;
			yield return new WaitForSeconds(0.1f * Time.timeScale);
			CharacterControler2D.isControllable = true;
			CharacterControlerDive.isControllable = true;
			
			Destroy(mainMenuP);
			Destroy(continue1P);
			Destroy(help1P);
			solo = false;
			down = 1;
			RenderSettings.ambientLight = new Color(1, 1, 1);
			Time.timeScale = 1;
			
			AudioListener.pause = false;
			menuPaused = false;
			continueSc.quitMenu = false;
			quitHelp.vo = false;
		}
	}
	
	void Update ()
	{
		gui.pixelInset = new Rect(Screen.width*valueX, Screen.height*valueY, Screen.width*valueWide , Screen.height*valueHeight);
		if (continueSc.quitMenu)
			StartCoroutine(QuitMainMenu());
	
		if (delay > 0)
			delay--;
	
		if (delay == 0 && HelpScroll.helpHere == false)
		{
		  for (int i = 0; i < Input.touchCount; ++i)
		  {
		   Touch touch = Input.touches[i];
		   
		   if (touch.phase == TouchPhase.Began && guiTexture.HitTest(touch.position))
		   {
		   		if (down == 1 && HelpScroll.helpHere == false)
		   		{
					StartCoroutine(MainMenu());
					down +=1;
				}

				// Checked in the same pass as the open branch, but down reaches 3 only after
				// MainMenu's wait, so the opening touch does not close the menu at once.
				if (down == 3)
					StartCoroutine(QuitMainMenu());
			}
		  }
		}
	}
	
	void HelpHere() 
	{
		Destroy(mainMenuP);
		Destroy(continue1P);
		Destroy(help1P);
		solo = false;
		down = 1;
		RenderSettings.ambientLight = new Color(1, 1, 1);
	}
}
