using UnityEngine;

[System.Serializable]
///// <summary>
///// Trigger.
///// Movements trigger .
///// Crouch  morer reset trigger size.
///// </summary>
public class Trigger : MonoBehaviour {
	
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

        // Follows the player each frame, 0.23 above and 1 deeper on z.
        myTransform.transform.position = player.transform.position + new Vector3(0,0.23f, 1);
	}

    /// <summary>
    /// Call crouch function.
    /// Reset size trigger in case player in echo or rocket when play return in normal state.
    /// </summary>
    void FixedUpdate () {
        
        Crouch ();

	}
    /// <summary>
    /// Crouch function.
    /// Reset size trigger in case player in echo or rocket when play return in normal state.
    /// </summary>
    public void Crouch () {

        // Fetched every physics step; the object must carry a SphereCollider or this throws.
        SphereCollider col =(SphereCollider) GetComponent(typeof(SphereCollider));
        
        // Crouch takes priority over rocket: 0.14 crouched, 0.27 rocket, 0.18 otherwise.
        if (CharacterControler2D.crouch)
            col.radius = 0.14f;
        else if(CharacterControler2D.rocket)
            col.radius = 0.27f;
        else
            col.radius = 0.18f;
	}
}
