/*
 * Switches this collider between solid and trigger from JumpShoot.shoot, 0.1 seconds after each
 * physics step. With invert false a shot makes it solid, and with invert true a shot makes it a
 * trigger.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class collisionLevel4 : MonoBehaviour
{
    public bool invert;

    void FixedUpdate()
    {
        // One coroutine starts every step, and the later of any two overlapping ones sets the
        // final state.
        if (JumpShoot.shoot)
            StartCoroutine(Activate());

        if (!JumpShoot.shoot)
            StartCoroutine(DActivate());
    }

    IEnumerator Activate()
    {
        yield return new WaitForSeconds(0.1f);
        if (!invert) collider.isTrigger = false;
        if (invert) collider.isTrigger = true;
    }

    IEnumerator DActivate()
    {
        yield return new WaitForSeconds(0.1f);
        if (invert) collider.isTrigger = false;
        if (!invert) collider.isTrigger = true;
    }
}
