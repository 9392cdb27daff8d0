/*
 * Shows a full-screen picture of the chosen control scheme. The scheme comes from the "controls"
 * PlayerPrefs value, read once in Start, and the object is placed at a fixed position.
 */
using System;
using UnityEngine;
[Serializable]
public class controlsTex : MonoBehaviour
{
	public Texture2D dpad;
	
	public Texture2D nopad;
	
	public Texture2D simplepad;
	
	public Texture2D accelerometer;
	
	private bool solo;
	
	private GUITexture gui;
	
	private int controls;
	
	public controlsTex()
	{
	}
	
	public virtual void Awake() => useGUILayout = false;
	public virtual void Start()
	{
		controls = PlayerPrefs.GetInt("controls");
		transform.position = new Vector3(0, 1, 20);
		gui = (GUITexture)GetComponent(typeof(GUITexture));
		gui.pixelInset = new Rect(0, 0 - Screen.height, Screen.width, Screen.height);
	}
	
	public virtual void Update()
	{
		// Values 1 to 4 choose dpad, nopad, simplepad or accelerometer. Any other value, including
		// the 0 GetInt returns for a missing key, leaves the current texture.
		if (controls == 1)
		{
			gui.texture = dpad;
		}
		
		if (controls == 2)
		{
			gui.texture = nopad;
		}
		
		if (controls == 3)
		{
			gui.texture = simplepad;
		}
		
		if (controls == 4)
		{
			gui.texture = accelerometer;
		}
	}
}
