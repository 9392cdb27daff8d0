/*
 * Shows a full-screen controls help image chosen from the saved control scheme, and blocks player
 * control until the image goes away. Start reads the scheme and allows touch dismissal after 0.3
 * seconds. It then waits seven seconds, restores control and destroys the object. A touch after
 * that point ends the screen sooner through TMenu, while Update fades the image in.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class ControlsInfo : MonoBehaviour
{
    public Texture2D dpad;
    public Texture2D simplePad;
    public Texture2D acelerometer;
    public Texture2D noDpad;
    private bool solo;
    private GUITexture gui;
    private int controls;
    private int delay;
    private bool waitTouch;
    private float alpha;

    void Awake() => useGUILayout = false;

    IEnumerator Start()
    {
        // Scheme codes 1 to 4 each pick a texture in Update; any other value leaves the
        // GUITexture's own texture in place.
        controls = PlayerPrefs.GetInt("controls");
        StartCoroutine(WaitTouch());

        transform.position = new Vector3(0, 1, 20);
        gui = GetComponent(typeof (GUITexture)) as GUITexture;
        // The inset is one full screen in size, shifted down by one screen height.
        gui.pixelInset = new Rect(0, 0 - Screen.height, Screen.width, Screen.height);

        CharacterControler2D.isControllable = false;
        gui.guiTexture.color = new Color(0.7f, 0.7f, 0.7f, 0);

        yield return new WaitForSeconds(7);
        CharacterControler2D.isControllable = true;
        Destroy(gameObject);
    }

    void Update()
    {
        if (controls == 1)
            gui.texture = dpad;
        if (controls == 3)
            gui.texture = simplePad;
        if (controls == 4)
            gui.texture = acelerometer;
        if (controls == 2)
            gui.texture = noDpad;

        if (Input.touchCount >= 1 && waitTouch)
            TMenu();

        // A new Timer coroutine starts every frame; each one that finds waitTouch true also ends
        // the screen seven seconds later.
        StartCoroutine(Timer());

        // Alpha grows by 0.03 per frame only while it is at or below 0.5, so it settles just above
        // 0.5, about 0.51.
        if (alpha <= 0.5f)
            alpha += 0.03f;

        gui.guiTexture.color = new Color(0.7f, 0.7f, 0.7f, alpha);
    }

    void TMenu()
    {
        // Clearing waitTouch first means later touches in the same frame skip this block before
        // the destroy takes effect.
        if (waitTouch)
        {
            waitTouch = false;
            CharacterControler2D.isControllable = true;
            Destroy(gameObject);
        }
    }

    IEnumerator Timer()
    {
        if (waitTouch)
        {
            yield return new WaitForSeconds(7);
            waitTouch = false;
            CharacterControler2D.isControllable = true;
            Destroy(gameObject);
        }
    }

    IEnumerator WaitTouch()
    {
        yield return new WaitForSeconds(0.3f);
        // Touches in the first 0.3 seconds are ignored.
        waitTouch = true;
    }
}
