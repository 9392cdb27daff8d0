/*
 * Shows a full-screen loading image, recomputing its inset every frame so it keeps covering the
 * screen as the size changes.
 */
using UnityEngine;


[System.Serializable]
public class loadingTex : MonoBehaviour {

	private bool solo;
	private GUITexture gui;
	
	void Start () 
	{
		transform.position = new Vector3(0 , 1 , 20);
		
		gui = (GUITexture) GetComponent(typeof(GUITexture));
		gui.pixelInset = new Rect(0, 0 - Screen.height, Screen.width, Screen.height);
	}
	
	void Update () 
	{
		gui.pixelInset = new Rect(0, 0 - Screen.height, Screen.width, Screen.height);	
	}
}
