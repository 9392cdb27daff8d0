/*
 * Shows one hint line chosen by inspector flags, together with a character face that appears for a
 * short time, and removes the hint once the player acts. Start places the text by fractions of the
 * screen size, spawns the face prefab for four seconds and picks a font. Update rewrites the text
 * every frame from the flags that are set. The hint destroys itself when any of three shared flags
 * owned by other scripts becomes true, unless jumpPlant is set.
 */
using UnityEngine;

[System.Serializable]
public class HelpText : MonoBehaviour
{
    private GUIText gui;
    public float value1 = 0.62f;
    private float value2 = 0.815f;
    public GameObject aniface;
    private GameObject Annie;
    public bool cannon;
    public bool cannonJump;
    public bool hungry;
    public bool gem;
    public bool roots;
    public bool otherway;
    public bool poisonous;
    public bool pause1;
    public bool overgem;
    public bool windflow;
    public bool hit;
    public bool sticky;
    public bool auch;
    public bool levelChange;
    public bool giveWater;
    public bool pollenShield;
    public bool jumpPlant;
    public bool crystal;
    public bool UWLevelCh;
    public bool UWPollen;
    public bool UWCannon;
    public bool UWPollenShield;
    public bool UWBoss01;
    public bool UWBoss02;
    public bool GreenEye;
    public Font font1;
    public Font fontHD;

    void Start()
    {
        // The transform sits at the origin, so the pixel offset alone decides where the text
        // appears.
        transform.position = new Vector3(0, 0, 0);
        gui = GetComponent(typeof (GUIText)) as GUIText;
        // value1 and value2 are fractions of screen width and height; on a 480x320 screen they
        // give an offset of about (297.6, 260.8).
        gui.pixelOffset = new Vector2(Screen.width * value1, Screen.height * value2);

        Annie = Instantiate(aniface, new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
        // The face is destroyed four seconds after it appears, no matter how long the hint itself
        // stays.
        Destroy(Annie, 4);

        // Screens up to 320 pixels high use font1, and taller ones use fontHD.
        if (Screen.height <= 320)
            gui.guiText.font = font1;
        else
            gui.guiText.font = fontHD;
    }

    void Update()
    {
        // Each set flag overwrites gui.text in this order, so the last set flag wins; with both
        // cannon and gem set, the gem text is shown.
        if (cannon)
            gui.text = "this plant likes the\npink flower pollen";
        if (cannonJump)
            gui.text = "a big jump to the side\n might release me";
        if (hungry)
            gui.text = "this plant seems hungry,\ni need to find some food";
        if (gem)
            gui.text = "the first complete gem!!\nit creates water";
        if (roots)
            gui.text = "the roots of the plant below\n look weak, maybe jumping?";
        if (otherway)
            gui.text = "maybe there is a way\nto get rid of this plant";
        if (poisonous)
            gui.text = "this plant looks poisonous,\ni need to find another way";
        if (pause1)
            gui.text = "you can pause the game\nand look the help anytime";
        if (overgem)
            gui.text = "if i swipe over the gem\nit changes the color";
        if (windflow)
            gui.text = "i need to find a way\nto stop the wind flow...";
        if (hit)
            gui.text = "if i could hit this\nplant from here...";
        if (sticky)
            gui.text = "this plant seems to \nslow me down";
        if (auch)
            gui.text = "ah that hurts! \ni need to be careful";
        if (levelChange)
            gui.text = "i think i saw a plant with\none green eye before";
        if (giveWater)
            gui.text = "i can try to give water\nto this plant";
        if (pollenShield)
            gui.text = "this pink flower smells\nwonderful";
        if (jumpPlant)
            gui.text = "this plant looks very elastic\nmaybe i can jump on it";
        if (crystal)
            gui.text = "maybe i can use my water \ngem on this plant";
        if (UWLevelCh)
            gui.text = "i've seen a small balloon\nplant like this one before";
        if (UWPollen)
            gui.text = "this plant is full of\ndelicious pollen";
        if (UWCannon)
            gui.text = "this plant smells like\nthe yellow plant";
        if (UWPollenShield)
            gui.text = "this yellow plant smells\nwonderful";
        if (UWBoss01)
            gui.text = "this plant looks like a\ngigantic windmill";
        if (UWBoss02)
            gui.text = "there must be a way to\nclose this poisonous flower";
        if (GreenEye)
            gui.text = "this green eye seems\nto look at me";

        // Any of GoodPollen.readyToShake, FlyingPlant.fly or CharacterControler2D.action removes
        // the hint. The jumpPlant hint is exempt, so it stays on screen while the player acts.
        if (GoodPollen.readyToShake || FlyingPlant.fly || CharacterControler2D.action)
            if (!jumpPlant)
                Destroy(gameObject);
    }
}
