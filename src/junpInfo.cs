/*
 * Shows a hint prefab while a Trigger-tagged collider stays in this trigger. Entering clears once,
 * so the button sound can play again. Staying starts Water while solo is false, and Water sets
 * solo at once, so overlapping stays start no second hint. The hint is shake or shakeIP4, chosen
 * by screen height. With afterWater on, it appears after 0.2 s and only if
 * CharacterControler2D.action is set. solo clears after 1.1 s, and the hint is destroyed one
 * second later.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Boo.Lang.Runtime;
using UnityEngine;
[Serializable]
public class junpInfo : MonoBehaviour
{
    public GameObject shake;
    public GameObject shakeIP4;
    private GameObject shakeP;
    private bool solo;
    public AudioClip ButtonAudio;
    public bool afterWater;
    private bool once;
    
    public virtual void OnTriggerStay(Collider other)
    {
        if ((other.gameObject.tag == "Trigger") && !(this.solo))
            StartCoroutine(Water());
    }
    
    public virtual void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Trigger")
            once = false;
    }
    
    public virtual IEnumerator Water()
    {
        if (!(this.solo))
        {
            this.solo = true;
            if (!(this.once))
            {
                this.audio.clip = ButtonAudio;
                this.audio.Play();
                once = true;
            }
            if (this.afterWater && CharacterControler2D.action)
            {
                yield return new WaitForSeconds(0.2f);
                // Heights of 761 or more match neither test, so no hint is spawned and shakeP
                // keeps its previous object.
                if (Screen.height <= 320)
                    shakeP = (GameObject) UnityEngine.Object.Instantiate(this.shake, new Vector3(0.651f, -0.02f, 4), this.transform.rotation);
                if (Screen.height >= 321 && Screen.height <= 760)
                    shakeP = (GameObject) UnityEngine.Object.Instantiate(this.shakeIP4, new Vector3(0.685f, -0.048f, 4), this.transform.rotation);
            }
            if (!(this.afterWater))
            {
                if (Screen.height <= 320)
                    shakeP = (GameObject) UnityEngine.Object.Instantiate(this.shake, new Vector3(0.651f, -0.02f, 4), this.transform.rotation);
                if (Screen.height >= 321 && Screen.height <= 760)
                    shakeP = (GameObject) UnityEngine.Object.Instantiate(this.shakeIP4, new Vector3(0.685f, -0.048f, 4), this.transform.rotation);
            }
            yield return new WaitForSeconds(1.1f);
            this.solo = false;
        }
        UnityEngine.Object.Destroy(shakeP, 1);
    }
}
