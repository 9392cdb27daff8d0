using UnityEngine;
using System.Collections;

[System.Serializable]
public class infoBt : MonoBehaviour
{
	public GameObject info1;
	private GameObject info1P;
	private GUITexture gui;
	private bool solo;
	private int delay;
	
	void Awake()
	{
		useGUILayout = false;
	}

	/// <summary>
	/// Width is a third and height about a sixth of the screen; y is shifted down half a screen.
	/// </summary>
	void Start() 
	{
		gui = (GUITexture) GetComponent(typeof(GUITexture));
		gui.pixelInset = new Rect((Screen.width)/4,(0 - Screen.height)/2, (Screen.width/3.3f),(Screen.height/ 6.5f));
	}
	
	void OnMouseDown () 
	{
		StartCoroutine(Info1());
	}
	
	/// <summary>
	/// Waits 0.2 s so the tap that opened the menu ends first, and clears any stale back flag so
	/// the new menu is not closed at once. Of several taps, only the first opens it.
	/// </summary>
	IEnumerator Info1 () 
	{
		yield return new WaitForSeconds (0.2f);
		if (solo)
			yield break;
		back1.quitSttgs = false;
		info1P = (GameObject) Instantiate(info1, transform.position + new Vector3(0, 0, 2), transform.rotation);
		solo = true;
	}
	
	void Update ()
	{
		gui.pixelInset = new Rect((Screen.width)/4,(0 - Screen.height)/2, (Screen.width/3.3f),(Screen.height/ 6.5f));
		// Once the menu is spawned the button removes itself.
		if (solo) Destroy (transform.gameObject);
		
		if (delay > 0)
			delay--;
		
		if (delay == 0)
		{
		  for (int i = 0; i < Input.touchCount; ++i)
		  {
			Touch touch = Input.touches[i];
			   
			if (touch.phase == TouchPhase.Began && guiTexture.HitTest(touch.position))
			  StartCoroutine(Info1());
		  }
		}
	}
}
