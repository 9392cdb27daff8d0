/*
 * Shows a health bar on a GUITexture that counts down each time CharacterControler2D reports a hit
 * on either side. FixedUpdate starts Damage, which lowers the static health and tints the bar, and
 * Textures picks one of eight images from health. At health 1, Textures raises
 * CharacterControler2D.die and refills health to 8 after 1.5 seconds. The once flag spaces hits,
 * so with blinkSpeed 1 a new hit can count only after about 1.8 seconds.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class AnnieHealth : MonoBehaviour {
	private GUITexture gui;
	private bool once;
	private bool dying;
	/// <summary>
	/// Static, so all instances share one count, and Textures sets it back to 8 after a death.
	/// </summary>
	public static int health = 8;

	public Texture Part1;
	public Texture Part2;
	public Texture Part3;
	public Texture Part4;
	public Texture Part5;
	public Texture Part6;
	public Texture Part7;
	public Texture Part8;

	public float value1;
	public float value2;
	public float value3;
	public float value4;
	public float value5;
	public float value6;
	public float value7;
	public int blinkSpeed;

	public AnnieHealth () {
		value1 = 0.09f;
		value2 = 0.36f;
		value3 = 0.83f;
		value4 = 0.62f;
		value5 = 0.3f;
		value6 = 0.1f;
		value7 = 0.05f;
		blinkSpeed = 1;
	}
	
	public virtual void Awake () {
		useGUILayout = false;
	}
	
	public virtual IEnumerator Start () {
		gui = (GUITexture) GetComponent (typeof(GUITexture));
		gui.pixelInset = new Rect(0, Screen.height * value3, Screen.width * value2, Screen.width * value1);
		gui.guiTexture.color = new Color(0.5f, 0.5f, 0.5f, 0.42f);
		yield return new WaitForSeconds(0.5f);
	}

	public virtual void FixedUpdate () {
		if (CharacterControler2D.hitRight || CharacterControler2D.hitLeft)
			if (!once)
				StartCoroutine(Damage());
		// Sizes are screen fractions: on an 800x600 screen the bar sits at x 40 and y 498, and is
		// 288 wide and 72 tall. Height is taken from width, so the bar keeps its shape.
		gui.pixelInset = new Rect(Screen.width * value7, Screen.height * value3, Screen.width * value2, Screen.width * value1);
		// A new coroutine is started every physics step; only the health == 1 branch lasts longer
		// than one frame, and dying lets one death run it once.
		StartCoroutine(Textures());
	}

	public virtual IEnumerator Damage () {
		once = true;
		health-=1;
		gui.guiTexture.color = new Color(value4, value5, value6, 1);
		yield return new WaitForSeconds(blinkSpeed);
		gui.guiTexture.color = new Color(0.5f, 0.5f, 0.5f, 0.42f);
		yield return new WaitForSeconds(0.8f);
		once = false;
	}

	public virtual IEnumerator Textures () {
		if (health == 8)
			gui.guiTexture.texture = Part1;
		if (health == 7)
			gui.guiTexture.texture = Part2;
		if (health == 6)
			gui.guiTexture.texture = Part3;
		if (health == 5)
			gui.guiTexture.texture = Part4;
		if (health == 4)
			gui.guiTexture.texture = Part5;
		if (health == 3)
			gui.guiTexture.texture = Part6;
		if (health == 2)
			gui.guiTexture.texture = Part7;
		if (health == 1 && !dying)
		{
			dying = true;
			gui.guiTexture.texture = Part8;
			CharacterControler2D.die = true;
			yield return new WaitForSeconds(1.5f);
			health = 8;
			dying = false;
		}
	}
}
