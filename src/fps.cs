/*
 * Shows the frame rate in the attached GUIText, averaged over each updateInterval. Without a
 * GUIText, the component disables itself in Start.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
[Serializable]
public class fps : MonoBehaviour
{
    public float updateInterval;
    private float accum;
    private int frames;
    private float timeleft;
    public fps()
    {
        this.updateInterval = 0.5f;
    }
    
    public virtual void Start()
    {
        if (!this.guiText)
        {
            print("FramesPerSecond needs a GUIText component!");
            this.enabled = false;
        }
        else
            this.timeleft = this.updateInterval;
    }
    
    public virtual void Update()
    {
        timeleft -= Time.deltaTime;
        // Each term is one frame's rate, scaled by timeScale. Example: frames of 0.02 s and 0.025
        // s at timeScale 1 add 50 and 40, and the display shows 45.00.
        accum += Time.timeScale / Time.deltaTime;
        this.frames = checked(this.frames + 1);
        if (!(this.timeleft > 0))
        {
            this.guiText.text = RuntimeServices.op_Addition("", (accum / this.frames).ToString("f2"));
            this.timeleft = this.updateInterval;
            this.accum = 0;
            this.frames = 0;
        }
    }
}
