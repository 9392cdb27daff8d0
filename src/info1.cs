/*
 * Builds a settings menu of four buttons and a background on its first frame, setting quitMm so
 * mainMenuMm takes its own menu down, and removes it all when back1.quitSttgs is raised. Closing
 * clears both flags and sets mainMenuMm.audioSwich opposite to SiAudio, so mainMenuMm's next
 * Update recreates the matching audio button, then destroys this object.
 */
using UnityEngine;


[System.Serializable]
public class info1 : MonoBehaviour
{
	public static bool quitMm;
	
	public GameObject bgnd;
	private GameObject bgndP;
	
	public GameObject sttings;
	private GameObject sttingsP;
	
	public GameObject help1;
	private GameObject help1P;
	
	public GameObject credits;
	private GameObject creditsP;
	
	public GameObject back;
	private GameObject backP;

	private int down = 1;
	
	private bool solo;

	
	void Update() 
	{
		if (!solo)
			MainMenu ();
		
		if (back1.quitSttgs)
			QuitSttings ();
	}

	
	void MainMenu () 
	{
		if (!solo)
		{
			quitMm = true;
			sttingsP = (GameObject) Instantiate(sttings, transform.position + new Vector3(0, 0.47f, 3), transform.rotation);
			help1P = (GameObject) Instantiate(help1, transform.position + new Vector3(0, 0.32f, 3), transform.rotation);
			creditsP = (GameObject) Instantiate(credits, transform.position + new Vector3(0, 0.16f, 3), transform.rotation);
			backP = (GameObject) Instantiate(back, transform.position + new Vector3(0, 0, 3), transform.rotation);
			// The background goes at a fixed world point, not relative to this object.
			bgndP = (GameObject) Instantiate(bgnd, new Vector3(0, 1, -10), transform.rotation);
			solo = true;
		}
	}

	
	void QuitSttings () 
	{
		if (solo)
		{
			Destroy(sttingsP);
			Destroy(help1P);
			Destroy(creditsP);
			Destroy(backP);
			Destroy(bgndP);
			solo = false;
			back1.quitSttgs = false;
			quitMm = false;
			
			if(mainMenuMm.SiAudio)
			mainMenuMm.audioSwich = false;
			
			else
			mainMenuMm.audioSwich = true;
			
			Destroy(transform.gameObject);
		}
	}
}
