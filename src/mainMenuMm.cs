/*
 * Runs the main menu screen: it builds a title, Continue and info buttons plus a backdrop whenever
 * no menu is up and info1.quitMm is clear, and destroys them while quitMm is set. The static
 * SiAudio and audioSwich pair chooses which of two settings buttons is shown, through AudioOn and
 * AudioOff, and other classes reset audioSwich to make it recreate that button. It also spawns the
 * save and music objects while savedPlayerPosition.ImHere is false.
 */
using UnityEngine;

[System.Serializable]
public class mainMenuMm : MonoBehaviour
{
	public GameObject back;
	private GameObject backP;
	
	public GameObject mainMenu;
	private GameObject mainMenuP;
	
	public GameObject continue1;
	private GameObject continue1P;
	
	public GameObject settings1;
	private GameObject settings1P;
	
	public GameObject settings2;
	private GameObject settings2P;
	
	public GameObject info;
	private GameObject infoP;
	
	public GameObject save;
	private GameObject saveP;
	
	public GameObject music;
	private GameObject musicP;
	
	private bool solo;
	public static bool audioSwich;
	public static bool SiAudio;
	
	void Awake()
	{
		// Turns off on-screen keyboard autorotation to every orientation.
		iPhoneKeyboard.autorotateToPortrait = false;
		iPhoneKeyboard.autorotateToPortraitUpsideDown = false;
		iPhoneKeyboard.autorotateToLandscapeLeft = false;
		iPhoneKeyboard.autorotateToLandscapeRight = false;
		useGUILayout = false;
	}
	
	void Start () 
	{
		// audioSwich starts opposite to SiAudio so the first Update calls AudioOn or AudioOff and
		// creates the matching settings button.
		if (SiAudio)
			audioSwich = false;
		else
			audioSwich = true;
		
		// The map hides the menu through quitMm; a level its Continue loaded comes back here
		// with the flag still set, so the menu starts shown.
		info1.quitMm = false;
			
		PlayerPrefs.SetInt("levelstatus", 9);
	}
	
	void Update () 
	{
		if (!solo && !info1.quitMm)
			MainMenu ();
		
		if (info1.quitMm)
			QuitMainMenu ();
		
		if (!SiAudio && audioSwich)
			AudioOff();
		
		if (SiAudio && !audioSwich)
			AudioOn();
		
		if (!savedPlayerPosition.ImHere)
			PlayerPosition();
			
	}
	
	void MainMenu () 
	{
		if (!solo)
		{
			mainMenuP = (GameObject) Instantiate(mainMenu, transform.position + new Vector3(0.20f, 0, 0), transform.rotation);
			continue1P = (GameObject) Instantiate(continue1, transform.position + new Vector3(0.24f, -0.16f, 0), transform.rotation);
			infoP = (GameObject) Instantiate(info, transform.position + new Vector3(0.25f, -0.47f, 0), transform.rotation);
			backP = (GameObject) Instantiate(back, transform.position + new Vector3(0, 0, -10), transform.rotation);
			
			solo = true;
		}
	}
	
	void QuitMainMenu () 
	{
		if (solo)
		{
			Destroy(mainMenuP);
			Destroy(continue1P);
			Destroy(settings1P);
			Destroy(settings2P);
			Destroy(infoP);
			Destroy(backP);
			solo = false;
		}
	}
	
	
	void AudioOff()
	{
		if (audioSwich)
	     {
	       SiAudio = false;
	       Destroy(settings1P);
	       // Swaps settings1 for settings2; clearing audioSwich afterwards stops Update from
	       // calling this again until something sets the flag.
	       settings2P = (GameObject) Instantiate(settings2, transform.position + new Vector3(0.24f, -0.32f, -1), transform.rotation);
	       audioSwich = false;
		 }
		
	}
	
	void AudioOn()
	{
		if (!audioSwich)
	     {
	       SiAudio = true;
	       Destroy(settings2P);
	       settings1P = (GameObject) Instantiate(settings1, transform.position + new Vector3(0.24f, -0.32f, 1), transform.rotation);
	       audioSwich = true;
		 }
	}
	
	void PlayerPosition ()
	{
		
		// Both objects are spawned at the save prefab's own position, not relative to this menu.
		Vector3 pos = save.transform.position;
		if (!savedPlayerPosition.ImHere)
		{
			saveP = (GameObject) Instantiate(save, pos, transform.rotation);
			musicP = (GameObject) Instantiate(music, pos, transform.rotation);
		}
	}
}
