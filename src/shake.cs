/*
 * While a Trigger-tagged collider stays inside and GoodPollen.readyToShake is true, each physics
 * step starts Shake. After one second, Shake spawns xa at (0, 0, 4) and destroys it two seconds
 * later. solo allows one spawn per visit, and leaving the trigger clears it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
[Serializable]
public class shake : MonoBehaviour
{
    public GameObject xa;
    private GameObject shakeP;
    private bool solo;
    
    public virtual void OnTriggerStay(Collider other)
    {
        if ((other.gameObject.tag == "Trigger") && GoodPollen.readyToShake)
            StartCoroutine(Shake());
    }
    
    public virtual void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag == "Trigger")
            this.solo = false;
    }
    
    public virtual IEnumerator Shake()
    {
        yield return new WaitForSeconds(1);
        if (!(this.solo))
        {
            shakeP = (GameObject) UnityEngine.Object.Instantiate(this.xa, new Vector3(0, 0, 4), this.transform.rotation);
            this.solo = true;
            yield return new WaitForSeconds(2);
            UnityEngine.Object.Destroy(shakeP);
        }
    }
}
