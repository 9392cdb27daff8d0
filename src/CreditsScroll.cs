/*
 * Places the credits text near the bottom of the screen and scrolls it upward at a fixed speed.
 * Start positions the GUIText with pixel offsets scaled from the screen size, picks a font by
 * screen height and sets the text. Update then moves the transform up each frame.
 */
using UnityEngine;

[System.Serializable]
public class CreditsScroll : MonoBehaviour
{
    private GUIText gui;
    public Font font1;
    public Font fontHD;
    public float value1 = 0.02f;
    public float value2 = 0.2f;

    void Start()
    {
        transform.position = new Vector3(0, 0.15f, 0.5f);
        gui = GetComponent(typeof (GUIText)) as GUIText;
        // With value1 0.02 and value2 0.2 on a 480x320 screen, the offset is (9.6, -64).
        gui.pixelOffset = new Vector2(Screen.width * value1, (0 - Screen.height) * value2);

        // Screens 320 pixels high or less use font1, and taller ones use fontHD.
        if (Screen.height <= 320)
            gui.guiText.font = font1;
        else
            gui.guiText.font = fontHD;

        gui.text = "credits: \n \nconcept - modelling - rigging - animation - sound - programming - textures \n\npablo (pab) ferro \n\nconcept - design - graphics \n\nlena vogt \n\nmusic \n\ntunesmith  (tunesmith.example)\n\nbeta tester\n \nmateo ferro, otto vogt, tim vogt, pepe rl, lena vogt,\npab ferro,dalton, sam becker, marco villa\n\nspecial thanks\n \nluis and marta, ana ortiz, mateo ferro, otto vogt,tim vogt,\ndiego navas, rita holm, clara pinto,hugo salas,\nour families, bella brunner,irene costa, nora peeters, ivan m\n\nthank you for playing";
    }

    /// <summary>
    /// Scaling by deltaTime gives a steady 0.09 units per second upward, whatever the frame rate.
    /// </summary>
    void Update() => transform.Translate(Vector3.up * Time.deltaTime * 0.09f);
}
