using UnityEngine;
using System.Collections;

/// <summary>
/// Homing projectile that follows the player and explodes after a lifetime or on contact with the
/// player trigger or the blade.
/// </summary>
public class UWBulletMov : MonoBehaviour 
{

    public float speed = 0.8f;
    public int live = 3;
    public GameObject ExploPrefab;
    private GameObject explosion;
    private bool explo = false;
    private bool right = true;
    private bool left = false;
    private GameObject Player;

    void Start () { 
		
        Player = GameObject.FindWithTag("Player");

        // Clears knockback and hit flags shared by every bullet, so spawning a new bullet cancels
        // any knockback still in progress.
        CharacterControler2D.hitLeft = false;
        CharacterControler2D.hitRight = false;

        UWbullet.bulletHit = false;
        UWbullet.blade = false;
	}

 	void Update () 
    {
        float h = CharacterControler2D.h;
        
        // Values between -0.1 and 0.1 leave the facing unchanged, so the last direction is kept
        // while the stick is idle.
        if (h >= 0.1)
        {
            right = true;
        }

        if (h <= -0.1)
        {
            right = false;
        }
        
        // Aims at the player every frame, which makes the bullet home in instead of flying
        // straight.
        transform.LookAt(Player.transform.position);
        transform.Translate(Vector3.forward * Time.deltaTime * speed);

        if (!UWbullet.bulletHit)
        {
            // Starts a new lifetime coroutine on each frame; the earliest one to finish after live
            // seconds (3 by default) destroys the bullet.
            StartCoroutine(Explot());
        }
        
        if(UWbullet.bulletHit || UWbullet.blade)
        {
            // The flags are static, so a hit on any bullet starts this on every bullet alive at
            // that moment.
            StartCoroutine(HitDestroy());
        } 
	}


    IEnumerator Explot ()
    {
        yield return new WaitForSeconds(live);
        Destroy(gameObject);
        explosion = (GameObject) Instantiate(ExploPrefab, transform.position, transform.rotation);
    }

    IEnumerator HitDestroy ()
    {
        // A blade hit destroys the bullet without knocking the player back.
        if(!UWbullet.blade)
        StartCoroutine(Hit());

        yield return new WaitForSeconds (0.05f);
        UWbullet.blade = false;
        UWbullet.bulletHit = false;
        Destroy(gameObject, .15f);
        explosion = (GameObject) Instantiate(ExploPrefab, transform.position, transform.rotation);
    }

    IEnumerator Hit()
    {
        if (right)
        {
            // Facing right, the player is pushed with hitLeft, that is, away from the direction it
            // faces.
            CharacterControler2D.hitLeft = true;
            
            yield return new WaitForSeconds(0.1f); 

            CharacterControler2D.hitLeft = false; 
        } 

        if(!right)
        {
            CharacterControler2D.hitRight = true;
            
            yield return new WaitForSeconds(0.1f); 
            CharacterControler2D.hitRight = false;
        }
    }
}
