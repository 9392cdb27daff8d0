/*
 * Fire button drawn as a GUITexture that switches between a water shot and, from saved level 4 on,
 * a blade. A horizontal swipe across the button steps buttonSelect, and Switch shows the matching
 * texture every frame. A single tap starts Fire, which holds fire1 true for 0.8 s or fire2 true
 * for 0.1 s, together with Joystick.touching, depending on the selection.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
[Serializable]
public class touch2 : MonoBehaviour
{
    public static bool fire1;
    public static bool fire2;
    private int buttonSelect;
    private bool redGem;
    private bool bladeActive;
    private int controls;
    public Texture2D water;
    public Texture2D blade;
    private int delay;
    public touch2()
    {
        this.buttonSelect = 1;
    }
    
    public virtual void Awake()
    {
        this.useGUILayout = false;
    }
    
    public virtual void Start()
    {
        controls = PlayerPrefs.GetInt("controls");
        this.guiTexture.texture = this.water;
        // Below level 4, bladeActive stays false, which turns off swiping and the blade texture.
        if (PlayerPrefs.GetInt("level") >= 4)
            this.bladeActive = true;
    }
    
    public virtual void Update()
    {
        if (this.delay > 0)
            this.delay = checked(this.delay - 1);
        if (this.delay == 0)
        {
            int index = 0;
            Touch[] touches = Input.touches;
            for (int length = touches.Length; index < length; ++index)
            {
                // A single tap over the button is enough; the touch phase is not tested here.
                if ((touches[index].tapCount == 1) && this.guiTexture.HitTest(touches[index].position))
                    StartCoroutine(Fire());
                if ((touches[index].phase == TouchPhase.Moved) && this.guiTexture.HitTest(touches[index].position) && this.bladeActive)
                {
                    // A swipe counts when this frame's horizontal movement, truncated to int, is
                    // 25 pixels or more in either direction. Example: -30 passes the second test,
                    // while -24.9 truncates to -24 and fails.
                    if (((int) touches[index].deltaPosition.x >= 25) || !((int) touches[index].deltaPosition.x > -25))
                    {
                        this.guiTexture.color = new Color(0.3f, 0.3f, 0.3f, 0.4f);
                        // Every qualifying frame of a long drag steps again, so one drag can move
                        // several places.
                        this.buttonSelect = checked(this.buttonSelect + 1);
                        if (this.buttonSelect > 3)
                            this.buttonSelect = 2;
                    }
                }
                if ((touches[index].phase == TouchPhase.Ended) && this.guiTexture.HitTest(touches[index].position) && this.bladeActive)
                    this.guiTexture.color = new Color(0.7f, 0.7f, 0.7f, 0.4f);
            }
        }
        // Runs every frame, so the texture always matches the latest buttonSelect.
        this.Switch();
    }
    
    /// <summary>
    /// buttonSelect goes 1 (water), 2 (blade), 3 (water again), then back to 2; Fire resets 3 to
    /// 1.
    /// </summary>
    public virtual void Switch()
    {
        if ((this.buttonSelect == 1) || (this.buttonSelect == 3))
            this.guiTexture.texture = this.water;
        if ((this.buttonSelect == 2) && this.bladeActive)
            this.guiTexture.texture = blade;
    }
    
    public virtual IEnumerator Fire()
    {
        if ((this.buttonSelect == 1) || (this.buttonSelect == 3))
        {
            this.buttonSelect = 1;
            fire1 = true;
            Joystick.touching = true;
            yield return new WaitForSeconds(0.8f);
            fire1 = false;
            Joystick.touching = false;
        }
        if ((this.buttonSelect == 2) && this.bladeActive)
        {
            this.guiTexture.texture = blade;
            fire2 = true;
            Joystick.touching = true;
            yield return new WaitForSeconds(0.1f);
            fire2 = false;
            Joystick.touching = false;
        }
    }
}
