using UnityEngine;
using System.Collections;

[System.Serializable]
public class moveplatL4 : MonoBehaviour
{
    private bool shooting;
    public static bool platformHere;

    void Start() => animation.Play("Idle");

    void FixedUpdate()
    {
        // The shooting flag stops a new Shoot coroutine from starting on every step, and it is
        // cleared only once the shot flag falls back to false.
        if (JumpShoot.shoot && !shooting)
            StartCoroutine(Shoot());

        if (!JumpShoot.shoot)
        {
            animation.Play("Idle");
            shooting = false;
        }
    }

    IEnumerator Shoot()
    {
        shooting = true;
        yield return new WaitForSeconds(0.2f);
        animation.Play("Activate");
    }
}
