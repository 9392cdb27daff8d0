/*
 * A collectible gem plays a sound and hides its renderers. Unless it is the ending gem, it also
 * adds one health point and spawns a short-lived effect. The once flag blocks another pickup until
 * a player death resets the gem, and the ending gem spins every physics step.
 */
using UnityEngine;

[System.Serializable]
public class SmallGem : MonoBehaviour
{
    public AudioClip GemAudio;
    public bool ending;
    private bool once;
    private GameObject UpOneClone;
    public GameObject UpOne;

    void FixedUpdate()
    {
        if (ending) Spin();
        if (CharacterControler2D.die) ResetGem();
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Trigger" && !once)
            Ending();
    }

    void Ending()
    {
        once = true;
        audio.clip = GemAudio;
        audio.Play();

        if (!ending)
        {
            // Health rises only while it is at or below 7, so it tops out at 8.
            if (AnnieHealth.health <= 7)
                AnnieHealth.health++;
            UpOneClone = Instantiate(UpOne, transform.position, transform.rotation) as GameObject;
            // The effect clone lives for two seconds.
            Destroy(UpOneClone, 2);
        }

        foreach (Renderer rend in GetComponentsInChildren(typeof (Renderer)))
            rend.enabled = false;
    }

    void Spin() => transform.Rotate(Vector3.forward * 100 * Time.deltaTime);

    void ResetGem()
    {
        foreach (Renderer rend in GetComponentsInChildren(typeof (Renderer)))
            rend.enabled = true;
        once = false;
    }
}
