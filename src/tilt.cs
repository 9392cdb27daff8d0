/*
 * While a Trigger-tagged collider stays inside and any of the three flying or rocket flags is set,
 * Tilt waits 0.1 s and then spawns xh at (0, 0, 4). It is destroyed after timeDestroy seconds: 2,
 * or 4 when longer is set. solo is never cleared in this class, so each instance spawns xh at most
 * once.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
[Serializable]
public class tilt : MonoBehaviour
{
    public GameObject xh;
    public bool longer;
    private float timeDestroy;
    private GameObject tiltP;
    private bool solo;
    public tilt()
    {
        this.timeDestroy = 2f;
    }
    
    public virtual void Start()
    {
        if (this.longer)
            this.timeDestroy = 4;
    }
    
    public virtual void OnTriggerStay(Collider other)
    {
        if (other.gameObject.tag == "Trigger")
            if (FlyingPlantFly.flyingControl || CharacterControler2D.rocket || CharacterControlerDive.rocket)
                StartCoroutine(Tilt());
    }
    
    public virtual IEnumerator Tilt()
    {
        yield return new WaitForSeconds(0.1f);
        if (!(this.solo))
        {
            tiltP = (GameObject) UnityEngine.Object.Instantiate(this.xh, new Vector3(0, 0, 4), this.transform.rotation);
            this.solo = true;
            UnityEngine.Object.Destroy(tiltP, this.timeDestroy);
        }
    }
}
