/*
 * Changes the physics step when the player enters: 0.15 seconds on an iPhone 3G and 0.06
 * elsewhere. Nothing here sets it back.
 */
using UnityEngine;

[System.Serializable]
public class TimeToSlow : MonoBehaviour
{
    private float TimeSpeed = 0.15f;
    private float TimeElse = 0.06f;
    private bool iP3G;

    void Start()
    {
        if (iPhoneSettings.generation == iPhoneGeneration.iPhone3G)
            iP3G = true;
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Trigger")
            if (iP3G)
                Time.fixedDeltaTime = TimeSpeed;
            else
                Time.fixedDeltaTime = TimeElse;
    }
}
