/*
 * Carries the player along on a Run animation while the dive rocket flag is on, and lowers speed1
 * while the slow flag is set. Action parents the player only once. The object removes itself 0.2
 * seconds after flying ends without the rocket, or when the player dies.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class SlowSpeed : MonoBehaviour
{
    public float speed1 = 0.1f;
    private Transform Player;
    private bool once;
    public bool longer = true;

    void Start()
    {
        animation.Play("Idle");
        Player = GameObject.FindWithTag("Player").transform;
    }

    void Update()
    {
        if (CharacterControlerDive.rocket)
            Action();

        // A SlowDown coroutine starts every frame while slow is set, and each one subtracts an
        // amount and later restores it. Overlapping calls add up: with longer set, two overlaps
        // take 0.1 down to 0.04.
        if (CharacterControler2D.slow)
            StartCoroutine(SlowDown());

        // && binds before ||, so the player's death triggers the destroy whatever the other two
        // flags are.
        if (!CharacterControlerDive.rocket && FlyingPlantFly.endFlying || CharacterControler2D.die)
            Destroy(gameObject, 0.2f);
    }

    void Action()
    {
        if (!once)
        {
            Player.localScale = new Vector3(1, 1, 1);
            // Scale and rotation are reset before parenting, so the player then follows this
            // object's transform from a known state.
            Player.rotation = Quaternion.AngleAxis(0, Vector3.up);
            Player.parent = transform;
            once = true;
            animation["Run"].speed = speed1;
            animation.Play("Run");
        }
    }

    IEnumerator SlowDown()
    {
        if (!longer)
        {
            speed1 -= 0.05f;
            yield return new WaitForSeconds(3);
            speed1 += 0.05f;
        }

        if (longer)
        {
            speed1 -= 0.03f;
            yield return new WaitForSeconds(3);
            speed1 += 0.03f;
        }
    }
}
