/*
 * Moves a bullet along x at speed units per second and reads InstantiatePShooter.lookRight every
 * frame: true sends it toward +x, false toward -x. While bullet.bulletHit is false, Update starts
 * Explot, which removes the bullet after live seconds. When bulletHit or bullet.blade is set, it
 * starts HitDestroy, which clears blade and removes the bullet after 0.05 s. Both destroy the
 * object and spawn ExploPrefab at its position.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
[Serializable]
public class BulletMov : MonoBehaviour
{
    public float speed;
    public int live;
    public GameObject ExploPrefab;
    private GameObject explosion;
    private bool explo;
    public BulletMov()
    {
        // Example: at 60 frames per second each step moves the bullet 0.8/60, about 0.013 units.
        this.speed = 0.8f;
        this.live = 3;
    }
    
    public virtual void Update()
    {
        if (!(InstantiatePShooter.lookRight))
        {
            Vector3 position = this.transform.position;
            position.x = position.x - (Time.deltaTime * speed);
            this.transform.position = position;
        }
        else
        {
            Vector3 position = this.transform.position;
            position.x = position.x - ((Time.deltaTime * speed) * -1);
            this.transform.position = position;
        }
        if (!(bullet.bulletHit))
            StartCoroutine(Explot());
        if (bullet.bulletHit || bullet.blade)
            StartCoroutine(HitDestroy());
    }
    
    public virtual IEnumerator Explot()
    {
        yield return new WaitForSeconds(live);
        UnityEngine.Object.Destroy(this.gameObject);
        explosion = (GameObject) UnityEngine.Object.Instantiate(this.ExploPrefab, this.transform.position, this.transform.rotation);
    }
    
    public virtual IEnumerator HitDestroy()
    {
        yield return new WaitForSeconds(0.05f);
        bullet.blade = false;
        UnityEngine.Object.Destroy(this.gameObject);
        explosion = (GameObject) UnityEngine.Object.Instantiate(this.ExploPrefab, this.transform.position, this.transform.rotation);
    }
}
