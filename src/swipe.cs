/*
 * Plays swipe 1 three times, about three seconds apart, queuing each repeat behind the running
 * clip. The object is destroyed one second after the last queue, about seven seconds after Start.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
[Serializable]
public class swipe : MonoBehaviour
{
    
    public virtual void Start()
    {
        this.animation.Play("swipe 1");
        StartCoroutine(Swipe());
    }
    
    public virtual IEnumerator Swipe()
    {
        yield return new WaitForSeconds(3);
        this.animation.PlayQueued("swipe 1", QueueMode.CompleteOthers);
        yield return new WaitForSeconds(3);
        this.animation.PlayQueued("swipe 1", QueueMode.CompleteOthers);
        UnityEngine.Object.Destroy(this.gameObject, 1);
    }
}
