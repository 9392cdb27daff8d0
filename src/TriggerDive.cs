using UnityEngine;

[System.Serializable]
///// <summary>
///// Trigger dive.
///// Movements trigger .
///// </summary>
public class TriggerDive : MonoBehaviour {

    public Transform player;
    Transform myTransform;

    /// <summary>
    /// Initiate transform.
    /// </summary>
    public void  Awake () {

        myTransform = transform;  

	}

    /// <summary>
    /// Call movements function. Follow head player.
    /// </summary>
    void Update () {

        // Tracks the player each frame at offset (0.1, 0.1) and 1 deeper on z.
        myTransform.transform.position = player.transform.position + new Vector3(0.1f,0.1f, 1);

    }
}
