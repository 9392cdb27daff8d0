/*
 * Plays a Start animation, then Idle, on the bullet collider, and sets its hit flags after
 * contact.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Bullet collider; it raises the hit flags that its own bullet's UWBulletMov reads.
/// </summary>
public class UWbullet : MonoBehaviour 
{
    public bool bulletHit;
    public bool blade;

    public IEnumerator Start ()
    {
        animation.Play("Start");
        yield return new WaitForSeconds (.2f);
        animation.Play("Idle");  
    }

    /// <summary>
    /// Each flag is raised 0.1 s after contact, so UWBulletMov sees the hit that much later.
    /// </summary>
    public IEnumerator OnTriggerEnter (Collider other)
    {                
        if (other.gameObject.tag == "Trigger")
        {
        yield return new WaitForSeconds (.1f);
        bulletHit = true;
        } 

        if (other.gameObject.tag == "Blade")
        {
        yield return new WaitForSeconds (.1f);
        blade = true;
        }
    }

    void Update ()
    {
        // Zeroing the quaternion's y and then x components each frame leaves only its z and w
        // parts, a rotation about the Z axis, after LookAt has aimed the parent.
        var rotation = transform.rotation;
        rotation.y = 0f;
        transform.rotation = rotation;

        var rotation2 = transform.rotation;
        rotation2.x = 0f;
        transform.rotation = rotation2;
    }
}
