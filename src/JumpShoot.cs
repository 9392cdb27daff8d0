/*
 * Plays a plant's Activate animation when the player jumps inside its trigger, and publishes the
 * shot through the static shoot flag that other scripts poll.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class JumpShoot : MonoBehaviour
{
    public static bool shoot;

    void Start() => animation.Play("Idle");

    IEnumerator OnTriggerStay(Collider other)
    {
        if (other.gameObject.tag == "Trigger" && CharacterControler2D.isJumping && !PollenBlockPlant.deleteBlock0)
        {
            // After the 0.52-second wait, shoot is set without checking the jump again. From then
            // on FixedUpdate no longer forces Idle.
            yield return new WaitForSeconds(0.52f);
            shoot = true;
            animation.Play("Activate");
        }
    }

    void FixedUpdate()
    {
        if (!shoot)
            animation.Play("Idle");
    }
}
