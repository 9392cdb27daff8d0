/*
 * Sizes and places a GUITexture banner. Screens up to 320 pixels high get a 396x47 inset at one
 * position, and taller screens get a 600x80 inset at another.
 */
using UnityEngine;

[System.Serializable]
public class DemoMode : MonoBehaviour
{
    private bool solo;
    private GUITexture gui;

    void Start()
    {
        gui = GetComponent(typeof (GUITexture)) as GUITexture;

        if (Screen.height <= 320)
        {
            gui.pixelInset = new Rect(0, 0, 396, 47);
            transform.position = new Vector3(0.07f, 0.81f, -2.5f);
        }
        else
        {
            gui.pixelInset = new Rect(0, 0, 600, 80);
            transform.position = new Vector3(0.2f, 0.847f, -2.5f);
        }
    }
}
