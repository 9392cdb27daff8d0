/*
 * While the player is inside, swaps the general action for a water action; the object exists only
 * when the Intro pref is 0. Once the level ends, it clears both action flags and removes itself
 * 0.1 seconds later.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class ae : MonoBehaviour
{
    void Start()
    {
        if (PlayerPrefs.GetInt("Intro") != 0)
            Destroy(gameObject);
    }

    void OnTriggerStay(Collider other)
    {
        if (other.gameObject.tag == "Trigger")
        {
            CharacterControler2D.action = false;
            CharacterControler2D.waterAction = true;
        }
    }

    /// <summary>
    /// NoWater starts every frame, and once endLevel is true each copy clears the flags and asks
    /// for the destroy.
    /// </summary>
    void Update() => StartCoroutine(NoWater());

    IEnumerator NoWater()
    {
        if (GemStart.endLevel)
        {
            CharacterControler2D.action = false;
            CharacterControler2D.waterAction = false;
            yield return new WaitForSeconds(0.1f);
            Destroy(gameObject);
        }
    }
}
