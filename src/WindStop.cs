/*
 * Owns the shared windstops flag. Start and the player's death clear it, and the player standing
 * inside while FatPlant.movePlat is set raises it.
 */
using UnityEngine;

[System.Serializable]
public class WindStop : MonoBehaviour
{
    public static bool windstops;

    void Start() => windstops = false;

    void FixedUpdate()
    {
        if (CharacterControler2D.die)
            windstops = false;
    }

    void OnTriggerStay(Collider other)
    {
        if (other.gameObject.tag == "Trigger" && FatPlant.movePlat)
            windstops = true;
    }
}
