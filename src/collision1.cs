/*
 * Makes the animation follow Wallbreaker.activate1. Start clears the flag. Every physics step
 * queues a coroutine: Activate 0.5 seconds later when the flag is set, or Idle 0.2 seconds later
 * when it is not.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class collision1 : MonoBehaviour
{
    void Start()
    {
        Wallbreaker.activate1 = false;
        animation.Play("Idle");
    }

    void FixedUpdate()
    {
        // Because a coroutine starts every step, a change to the flag shows about one delay later,
        // and older queued calls still play.
        if (Wallbreaker.activate1)
            StartCoroutine(Wait());

        if (!Wallbreaker.activate1)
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
