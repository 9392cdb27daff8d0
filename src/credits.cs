/*
 * Covers the screen with a credits panel and its text, holding HelpScroll.helpHere set so the help
 * and menu buttons ignore touches meanwhile; the first touch after half a second closes it and
 * raises quitHelp.vo, the flag help and helpGame read to remove their help box.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class credits : MonoBehaviour
{
	private GUITexture gui;
	public GameObject texto;
	private GameObject textoP;
	public bool end;
	private bool readyToGo;
	
	public IEnumerator Start()
	{
		gui = (GUITexture) GetComponent(typeof(GUITexture));
		gui.pixelInset = new Rect(0, 0 - Screen.height, Screen.width, Screen.height);
		textoP = (GameObject) Instantiate(texto, new Vector3(0, 0 ,-6), transform.rotation);

		transform.position = new Vector3(0 , 1 , - 2);
		HelpScroll.helpHere = true;

		yield return new WaitForSeconds (0.5f);
		readyToGo = true;
	}
	
	public IEnumerator Back()
	{
		// Cleared before the wait, so a touch held over several frames closes the credits once.
		readyToGo = false;
		yield return new WaitForSeconds (0.1f);
			Destroy(textoP);
			HelpScroll.helpHere = false;
			quitHelp.vo = true;
			yield return new WaitForSeconds(0.1f);
			Destroy(transform.gameObject);
	}
	
	void Update()
	{
		// While end is set, touches never close the panel.
		if (Input.touchCount >= 1 && readyToGo && !end)
			StartCoroutine(Back());
	}
}
