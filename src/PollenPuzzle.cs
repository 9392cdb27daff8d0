/*
 * Releases pollen while the player stays inside during a pollen shake, and picks the prefab from
 * whether Wallbreaker1.activate2 is set. onlyOne keeps it to one release until that release's
 * timers run out. During the four-second window this object's tag is Untagged.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class PollenPuzzle : MonoBehaviour
{
    public GameObject pollen;
    public GameObject pollen2;
    private bool onlyOne;
    private GameObject currentPollen;

    void Start() => gameObject.tag = "Pollen";

    IEnumerator OnTriggerStay(Collider other)
    {
        if (other.gameObject.tag == "Trigger" && !Wallbreaker1.activate2 && GoodPollen.shaking && !onlyOne)
        {
            onlyOne = true;
            yield return new WaitForSeconds(1.55f);
            currentPollen = Instantiate(pollen, transform.position, transform.rotation) as GameObject;
            currentPollen.tag = "Pollen";
            gameObject.tag = "Untagged";
            yield return new WaitForSeconds(4);
            gameObject.tag = "Pollen";
            Destroy(currentPollen);
            onlyOne = false;
        }

        if (other.gameObject.tag == "Trigger" && Wallbreaker1.activate2 && GoodPollen.shaking && !onlyOne)
        {
            currentPollen = Instantiate(pollen2, transform.position, transform.rotation) as GameObject;
            onlyOne = true;
            yield return new WaitForSeconds(1);
            gameObject.tag = "Untagged";
            yield return new WaitForSeconds(4);
            gameObject.tag = "Pollen";
            onlyOne = false;
        }
    }
}
