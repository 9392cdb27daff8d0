/*
 * Turns on the particle emitter when the player enters, unless FatPlant.movePlat is set, and
 * drives the shared instantiateFatPlant.blade flag. On level 6, blade starts false and goes back
 * to false whenever the player dies. Stopping the wind, or activate2 while blade is set, stops
 * emission and sets blade to true.
 */
using UnityEngine;

[System.Serializable]
public class ParticleStop : MonoBehaviour
{
    public bool blade;
    private bool level6;

    void Start()
    {
        if (PlayerPrefs.GetInt("level") == 6)
        {
            instantiateFatPlant.blade = false;
            level6 = true;
        }
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Trigger" && !FatPlant.movePlat)
            particleEmitter.emit = true;
    }

    void FixedUpdate()
    {
        if (CharacterControler2D.die && level6)
            instantiateFatPlant.blade = false;

        if (WindStop.windstops)
        {
            particleEmitter.emit = false;
            instantiateFatPlant.blade = true;
        }

        // The FixedUpdate checks run in order, so on a step where the player has died and the wind
        // has stopped, blade ends up true.
        if (Wallbreaker1.activate2 && blade)
        {
            particleEmitter.emit = false;
            instantiateFatPlant.blade = true;
        }
    }
}
