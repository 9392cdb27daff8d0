/*
 * When a shielded player enters while the wind is blowing, uses up the shield and emits particles
 * for 1.2 seconds. During that time the emitter is attached to the entering object, and afterwards
 * it moves back to a fixed point.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class ParticleL3 : MonoBehaviour
{
    void Start() => particleEmitter.emit = false;

    IEnumerator OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Trigger" && CharacterControler2D.shield && !WindStop.windstops)
        {
            // Clearing the shield before the wait means another entry during the burst fails the
            // check.
            CharacterControler2D.shield = false;
            transform.parent = other.transform;
            particleEmitter.emit = true;
            yield return new WaitForSeconds(1.2f);
            particleEmitter.emit = false;
            transform.parent = null;
            // The parent is cleared first, so this position is in world space.
            transform.position = new Vector3(29.5f, 1.46f, 1);
        }
    }

    void FixedUpdate()
    {
        // Stopping the wind silences the emitter, even partway through a burst.
        if (WindStop.windstops)
            particleEmitter.emit = false;
    }
}
