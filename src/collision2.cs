/*
 * Makes the animation follow Wallbreaker1.activate2. Start clears the flag. Every physics step
 * queues a coroutine: Activate 0.5 seconds later when the flag is set, or Idle 0.2 seconds later
 * when it is not.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class collision2 : MonoBehaviour
{
    void Start()
    {
        animation.Play("Idle");
        Wallbreaker1.activate2 = false;
    }

    void FixedUpdate()
    {
        // A coroutine starts every step, so queued plays from before a flag change can still run
        // after it.
        if (Wallbreaker1.activate2)
            StartCoroutine(Wait());

        if (!Wallbreaker1.activate2)
            StartCoroutine(Idle());
    }

    IEnumerator Wait()
    {
        yield return new WaitForSeconds(0.5f);
        animation.Play("Activate");
    }

    IEnumerator Idle()
    {
        yield return new WaitForSeconds(0.2f);
        animation.Play("Idle");
    }
}
