/*
 * When a Trigger-tagged collider enters, copies this cannon's inspector launch strength into
 * static fields: the Left pair for a left cannon, the plain pair otherwise. The other pair is
 * zeroed, so only one direction holds nonzero values. Cannon reads powerX and powerY.
 */
using System;
using UnityEngine;
[Serializable]
public class CannonExit : MonoBehaviour
{
    public static float powerX;
    public static float powerY;
    public static float powerXLeft;
    public static float powerYLeft;
    public float cannonPowerX;
    public float cannonPowerY;
    public bool leftCannon;
    
    public virtual void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Trigger")
            if (this.leftCannon)
            {
                powerXLeft = this.cannonPowerX;
                powerX = 0;
                powerY = 0;
                powerYLeft = this.cannonPowerY;
            }
            else
            {
                powerX = this.cannonPowerX;
                powerYLeft = 0;
                powerXLeft = 0;
                powerY = this.cannonPowerY;
            }
    }
}
