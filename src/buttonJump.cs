/*
 * Touch jump button parented to the MyCamera-tagged camera so it moves with the view. Each frame a
 * ray of up to 100 units is cast through that camera for every touch. A touch that begins on
 * actionObject plays push and holds touch1.jump1 and Joystick.touching true for 0.4 s; a touch
 * ending on it plays Blue. The component disables itself when controlSelector.UWJump is set.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
[Serializable]
public class buttonJump : MonoBehaviour
{
    public GameObject actionObject;
    private int buttonSelect;
    private bool redGem;
    private bool bladeActive;
    private int controls;
    private GameObject myCamera;
    private Camera cam;
    public buttonJump()
    {
        this.buttonSelect = 1;
    }
    
    public virtual void Awake()
    {
        this.useGUILayout = false;
    }
    
    public virtual void Start()
    {
        if (controlSelector.UWJump)
            this.enabled = false;
        else
            this.enabled = true;
        myCamera = GameObject.FindWithTag("MyCamera");
        cam = myCamera.GetComponent(typeof(Camera)) as Camera;
        this.transform.parent = myCamera.transform;
    }
    
    public virtual void Update()
    {
        // With no actionObject assigned, all touches are ignored.
        if (this.actionObject)
        {
            Ray touchToWorld;
            RaycastHit hit;
            int index = 0;
            Touch[] touches = Input.touches;
            for (int length = touches.Length; index < length; ++index)
            {
                touchToWorld = cam.ScreenPointToRay(touches[index].position);
                hit = new RaycastHit();
                // The phase is tested first, so a raycast is only cast for touches in the matching
                // phase.
                if ((touches[index].phase == TouchPhase.Began) && Physics.Raycast(touchToWorld, out hit, 100) && (hit.collider.gameObject == this.actionObject))
                    StartCoroutine(Jump());
                if ((touches[index].phase == TouchPhase.Ended) && Physics.Raycast(touchToWorld, out hit, 100) && (hit.collider.gameObject == this.actionObject))
                    this.animation.Play("Blue");
            }
        }
    }

    public virtual IEnumerator Jump()
    {
        this.animation.Play("push");
        touch1.jump1 = true;
        Joystick.touching = true;
        yield return new WaitForSeconds(0.4f);
        touch1.jump1 = false;
        Joystick.touching = false;
    }
}
