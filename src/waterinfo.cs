/*
 * Shows a hint prefab sized by screen height while a Trigger-tagged collider stays inside: shake
 * up to 320 pixels, shakeIP4 up to 760, shakeIpad above that. The button sound plays once per
 * entry. Water sets solo at once, so overlapping stays spawn only one hint, and destroys the hint
 * one second after its 0.7 s wait. When CharacterControler2D.goodPollen is set, the stay handler
 * also waits 1.1 s, locks solo and destroys the current hint.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
[Serializable]
public class waterinfo : MonoBehaviour
{
    public GameObject shake;
    public GameObject shakeIP4;
    public GameObject shakeIpad;
    private GameObject shakeP;
    private bool solo;
    private bool once;
    public AudioClip ButtonAudio;
    public bool GoodP;

    public virtual IEnumerator OnTriggerStay(Collider other)
    {
        if ((other.gameObject.tag == "Trigger") && !(this.solo))
            StartCoroutine(Water());
        if ((other.gameObject.tag == "Trigger") && CharacterControler2D.goodPollen)
        {
            yield return new WaitForSeconds(1.1f);
            this.solo = true;
            UnityEngine.Object.Destroy(shakeP);
        }
    }

    public virtual void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Trigger")
            once = false;
    }

    public virtual IEnumerator Water()
    {
        if (!(this.solo))
        {
            if (!(this.once))
            {
                this.audio.clip = ButtonAudio;
                this.audio.Play();
                once = true;
            }
            this.solo = true;
            if (Screen.height <= 320)
                shakeP = UnityEngine.Object.Instantiate(this.shake, new Vector3(0.777f, 0.165f, 4), this.transform.rotation) as GameObject;
            if (Screen.height >= 321 && Screen.height <= 760)
                shakeP = UnityEngine.Object.Instantiate(this.shakeIP4, new Vector3(0.795f, 0.078f, 4), this.transform.rotation) as GameObject;
            if (Screen.height >= 761)
                shakeP = UnityEngine.Object.Instantiate(this.shakeIpad, new Vector3(0.795f, 0.078f, 4), this.transform.rotation) as GameObject;
            yield return new WaitForSeconds(0.7f);
            // With GoodP set, solo stays true and only OnTriggerEnter resets once, so this trigger
            // shows its hint a single time.
            if (!(this.GoodP))
                this.solo = false;
        }
        UnityEngine.Object.Destroy(shakeP, 1);
    }
}
