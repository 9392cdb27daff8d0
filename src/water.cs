/*
 * Scrolls the main texture sideways by 0.2 per second of game time.
 */
using UnityEngine;

[System.Serializable]
public class water : MonoBehaviour
{
    void Update()
    {
        float offset = Time.time * 0.2f;
        renderer.material.SetTextureOffset("_MainTex", new Vector2(offset, 0));
    }
}
