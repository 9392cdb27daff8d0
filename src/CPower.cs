/*
 * When a Trigger-tagged collider enters, clears static flags held by other scripts.
 * Wallbreaker1.activate2 and Wallbreaker.activate1 are cleared on every entry; the FatPlant,
 * carnivore and CharacterControler2D.shield flags are cleared only when their inspector switch is
 * on.
 */
using System;
using UnityEngine;
[Serializable]
public class CPower : MonoBehaviour
{
    public float power;
    public float TFlying;
    public float power3G;
    public float TFlying3G;
    public bool FatPlantReset;
    public bool UWCarnivore;
    public bool PollenShieldReset;
    public CPower()
    {
        this.power = 5f;
        this.TFlying = 0.42f;
        this.power3G = 4f;
        this.TFlying3G = 0.22f;
        // Only FatPlantReset starts on; UWCarnivore and PollenShieldReset default to false, so
        // those two resets must be turned on per instance.
        this.FatPlantReset = true;
    }
    
    public virtual void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Trigger")
        {
            if (this.FatPlantReset)
            {
                instantiateFatPlant.state1 = false;
                FatPlant.movePlat = false;
            }
            if (this.UWCarnivore)
            {
                InstantiateCarnivore.carnivoreEating = false;
                carnivore.fullMouth = false;
            }
            Wallbreaker1.activate2 = false;
            Wallbreaker.activate1 = false;
            if (this.PollenShieldReset)
                CharacterControler2D.shield = false;
        }
    }
}
