/*
 * Opens the level map when its button is clicked, or touched while help is not shown. Continue
 * acts once per component, guarded by solo. It sets info1.quitMm and instantiates the map, a back
 * button and a continue button at fixed world positions. The new continueMm receives the map
 * instance so it can destroy it when closing.
 */
using System;
using UnityEngine;
[Serializable]
public class continueMap : MonoBehaviour
{
	private int delay;
	private GUITexture gui;
	private bool solo;
	public GameObject map;
	private GameObject mapP;
	public GameObject back;
	private GameObject backP;
	public GameObject continue1;
	private GameObject continue1P;

	public continueMap()
	{
	}
	public virtual void Awake() => useGUILayout = false;
	public virtual void Start()
	{
		gui = (GUITexture)GetComponent(typeof(GUITexture));
		gui.pixelInset = new Rect(Screen.width / 4, 0 - Screen.height / 2, Screen.width / 2.5f, Screen.height / 6.5f);
	}
	public virtual void OnMouseDown() => Continue();
	public virtual void Update()
	{
		gui.pixelInset = new Rect(Screen.width / 4, 0 - Screen.height / 2, Screen.width / 2.5f, Screen.height / 6.5f);
		if (delay > 0) delay = delay - 1;
		if (delay == 0 && !HelpScroll.helpHere)
		{
			for (int i = 0; i < Input.touchCount; i = i + 1)
			{
				var touch = Input.touches[i];
				if ((touch.phase == TouchPhase.Began) && guiTexture.HitTest(touch.position)) Continue();
			}
		}
	}
	public virtual void Continue()
	{
		if (!solo)
		{
			info1.quitMm = true;
			// continueMm starts QuitMap whenever quitSttgs is true, so the flag is cleared before
			// that button is created.
			back1.quitSttgs = false;
			mapP = (GameObject)UnityEngine.Object.Instantiate(map, new Vector3(0, 1, -9.4f), Quaternion.AngleAxis(180, Vector3.up));
			backP = (GameObject)UnityEngine.Object.Instantiate(back, new Vector3(0.4f, 1.28f, -10), transform.rotation);
			continue1P = (GameObject)UnityEngine.Object.Instantiate(continue1, new Vector3(0.04f, 0.52f, -10), transform.rotation);
			// mainMenuMm destroys this button as the map opens, so the map's Continue closes the
			// image with it.
			((continueMm)continue1P.GetComponent(typeof(continueMm))).map = mapP;
			solo = true;
		}
	}
}
