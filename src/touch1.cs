/*
 * Jump button drawn as a GUITexture and turned off when controlSelector.UWJump is set. A touch
 * that begins inside the texture starts Jump, which holds the static jump1 and Joystick.touching
 * true for 0.4 s, and darkens the button. A touch that ends over it restores the lighter color.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
[Serializable]
public class touch1 : MonoBehaviour
{
    public static bool jump1;
    private int delay;
    
    public virtual void Awake()
    {
        this.useGUILayout = false;
    }
    
    public virtual void Start()
    {
        if (controlSelector.UWJump)
            this.guiTexture.enabled = false;
        else
            this.guiTexture.enabled = true;
    }
    
    public virtual void Update()
    {
        // delay starts at 0 and is never raised in this class, so the touch loop runs every frame.
        if (this.delay > 0)
            this.delay = checked(this.delay - 1);
        if (this.delay == 0)
        {
            int index = 0;
            int touchCount = Input.touchCount;
            while (index < touchCount)
            {
                Touch touch = Input.touches[index];
                if ((touch.phase == TouchPhase.Began) && this.guiTexture.HitTest(touch.position))
                {
                    StartCoroutine(Jump());
                    // Gray 0.3 marks the pressed state and 0.7 the released one, both at alpha
                    // 0.4.
                    this.guiTexture.color = new Color(0.3f, 0.3f, 0.3f, 0.4f);
                }
                if (touch.phase == TouchPhase.Ended)
                {
                    if (this.guiTexture.HitTest(touch.position))
                        this.guiTexture.color = new Color(0.7f, 0.7f, 0.7f, 0.4f);
                }
                checked{index++;}
            }
        }
    }

    public virtual IEnumerator Jump()
    {
        jump1 = true;
        Joystick.touching = true;
        yield return new WaitForSeconds(0.4f);
        jump1 = false;
        Joystick.touching = false;
    }
}
