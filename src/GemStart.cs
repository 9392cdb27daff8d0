using UnityEngine;
using System.Collections;

[System.Serializable]
public class GemStart : MonoBehaviour
{
    /// <summary>
    /// Set while Annie plays her ending at a gem; CharacterAnimation and ae read it.
    /// </summary>
    public static bool endLevel;
    /// <summary>
    /// Above 0 the gem ends the stage and saves this number as the level Continue loads.
    /// </summary>
    public int level;
    private bool once;

    IEnumerator OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Trigger" && !once)
        {
            once = true;
            endLevel = true;
            // Reaching a gem ends the intro, so the intro scripts skip it from now on.
            PlayerPrefs.SetInt("Intro", 1);

            // The camera fades and shows its loading screen, which returns to the main menu.
            if (level > 0)
            {
                PlayerPrefs.SetInt("level", level);
                CameraController.endLevel = true;
            }

            // The ending holds control for 1.4 s, as the controllers' own EndLevel does.
            yield return new WaitForSeconds(1.4f);
            endLevel = false;
        }
    }
}
