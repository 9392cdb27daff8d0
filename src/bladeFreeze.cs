/*
 * When a Blade object enters, slows the Idle animation to 0.3 speed and tints the first child
 * renderer blue. After three seconds it restores speed 1 and white.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class bladeFreeze : MonoBehaviour
{
    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Blade")
            StartCoroutine(FreezeTimer());
    }

    IEnumerator FreezeTimer()
    {
        animation["Idle"].speed = 0.3f;
        Renderer childRenderer = gameObject.GetComponentInChildren(typeof (Renderer)) as Renderer;
        // Reading material gives the renderer its own material instance, so the tint does not
        // reach other objects that share the material.
        childRenderer.material.SetColor("_Color", new Color(0.3f, 0.3f, 0.7f, 1));
        yield return new WaitForSeconds(3);
        animation["Idle"].speed = 1;
        childRenderer.material.SetColor("_Color", new Color(1, 1, 1, 1));
    }
}
