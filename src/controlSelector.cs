/*
 * Chooses and spawns the on-screen control scheme. Start reads the saved controls choice and
 * publishes whether the scene is underwater through the static UWJump, then calls CheckControls.
 * Choice 1 spawns a pad sized by screen height at the world origin plus the buttons prefab.
 * Choices 2, 3 and 4 each spawn one prefab; every placement except the pads is 3 units along z
 * from the MyCamera-tagged camera.
 */
using System;
using UnityEngine;
[Serializable]
public class controlSelector : MonoBehaviour
{
    public bool underwater;
    public GameObject normal3g;
    public static bool UWJump;
    public GameObject plus4;
    public GameObject iPad;
    public GameObject noPad;
    public GameObject simplePad;
    public GameObject accelerometer;
    public GameObject buttons;
    private bool solo;
    private int controls;
    private GameObject pointCam;
    
    public virtual void Start()
    {
        pointCam = GameObject.FindWithTag("MyCamera");
        // A static keeps its value between scenes, so it is reset here before any touch is read.
        touch1.jump1 = false;
        controls = PlayerPrefs.GetInt("controls");
        if (!(this.underwater))
            UWJump = false;
        else
            UWJump = true;
        // PlayerPrefs.GetInt returns 0 for a missing key, so 0 means nothing was saved; it is
        // replaced by 3 both in storage and here.
        if (this.controls == 0)
        {
            PlayerPrefs.SetInt("controls", 3);
            this.controls = 3;
        }
        this.CheckControls();
    }
    
    public virtual void CheckControls()
    {
        if (this.controls == 1)
        {
            // Heights up to 320 take the first layout and 321 to 760 the second. solo stops a
            // second layout if this is called again.
            if (Screen.height <= 320 && !(this.solo))
            {
                UnityEngine.Object.Instantiate(this.normal3g, new Vector3(0, 0, 0), this.transform.rotation);
                UnityEngine.Object.Instantiate(this.buttons, pointCam.transform.position + new Vector3(0, 0, 3), this.transform.rotation);
                this.solo = true;
            }
            // Example: a 640-pixel-tall screen fails the first test and passes this one, spawning
            // plus4.
            if (Screen.height >= 321 && Screen.height <= 760 && !(this.solo))
            {
                UnityEngine.Object.Instantiate(this.plus4, new Vector3(0, 0, 0), this.transform.rotation);
                UnityEngine.Object.Instantiate(this.buttons, pointCam.transform.position + new Vector3(0, 0, 3), this.transform.rotation);
                this.solo = true;
            }
            if (Screen.height >= 761 && !(this.solo))
            {
                UnityEngine.Object.Instantiate(this.iPad, new Vector3(0, 0, 0), this.transform.rotation);
                UnityEngine.Object.Instantiate(this.buttons, pointCam.transform.position + new Vector3(0, 0, 3), this.transform.rotation);
                this.solo = true;
            }
        }
        // Values outside 1 to 4 spawn nothing.
        if (this.controls == 2)
            UnityEngine.Object.Instantiate(this.noPad, pointCam.transform.position + new Vector3(0, 0, 3), this.transform.rotation);
        if (this.controls == 3)
            UnityEngine.Object.Instantiate(this.simplePad, pointCam.transform.position + new Vector3(0, 0, 3), this.transform.rotation);
        if (this.controls == 4)
            UnityEngine.Object.Instantiate(this.accelerometer, pointCam.transform.position + new Vector3(0, 0, 3), this.transform.rotation);
    }
}
