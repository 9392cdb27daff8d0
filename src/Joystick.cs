using System;
using UnityEngine;
[Serializable]
public class Joystick : MonoBehaviour
{
    /// <summary>
    /// Digital pad input, -1, 0 or 1; the controllers read it, and the buttons, ladders and other
    /// control schemes write it too.
    /// </summary>
    public static float movementH;
    public static float movementY;
    /// <summary>
    /// Raised by the jump and action buttons while they hold their touch.
    /// </summary>
    public static bool touching;
    /// <summary>
    /// The finger that began on the pad, or -1 while none holds it.
    /// </summary>
    private int finger;
    
    public Joystick()
    {
        this.finger = -1;
    }
    
    public virtual void Awake()
    {
        this.useGUILayout = false;
    }
    
    /// <summary>
    /// A touch that began on the pad steers by its side of the pad's centre for as long as it
    /// lasts, with the middle third neutral; when it ends both axes go back to 0. Touches that
    /// began elsewhere leave the statics to their owners.
    /// </summary>
    public virtual void Update()
    {
        bool held = false;
        foreach (Touch touch in Input.touches)
        {
            if (this.finger == -1 && touch.phase == TouchPhase.Began && this.guiTexture.HitTest(touch.position))
                this.finger = touch.fingerId;
            if (touch.fingerId != this.finger || touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled)
                continue;
            held = true;
            Rect pad = this.guiTexture.GetScreenRect();
            movementH = Side(touch.position.x - (pad.x + pad.width / 2), pad.width);
            movementY = Side(touch.position.y - (pad.y + pad.height / 2), pad.height);
        }
        if (!held && this.finger != -1)
        {
            this.finger = -1;
            movementH = 0;
            movementY = 0;
        }
    }
    
    private static float Side(float offset, float size)
    {
        if (offset > size / 6)
            return 1;
        if (offset < -size / 6)
            return -1;
        return 0;
    }
}
