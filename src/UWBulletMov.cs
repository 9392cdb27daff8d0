/*
 * Moves a bullet toward the object tagged Player and removes it with an explosion. This happens
 * either once live seconds pass without a hit, or when its child UWbullet reports a hit. When the
 * hit comes from the player trigger rather than a blade, Hit briefly raises one of
 * CharacterControler2D's static knockback flags. The last horizontal input decides which flag is
 * raised.
 */
using UnityEngine;
using System.Collections;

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
    private UWbullet hit;

    void Start () { 
		
        Player = GameObject.FindWithTag("Player");
        hit = (UWbullet) GetComponentInChildren(typeof(UWbullet));

        // Clears the knockback flags shared by every bullet, so spawning a new bullet cancels any
        // knockback still in progress, and this bullet's own hit flags.
        CharacterControler2D.hitLeft = false;
        CharacterControler2D.hitRight = false;

        hit.bulletHit = false;
        hit.blade = false;
	}

 	void Update () 
    {
        float h = CharacterControler2D.h;
        
        // right follows the player's last input direction: h of 0.1 or more sets it, -0.1 or less
        // clears it, and anything in between keeps the old value.
        if (h >= 0.1)
        {
            right = true;
        }

        if (h <= -0.1)
        {
            right = false;
        }
        
        // LookAt followed by a forward Translate makes the bullet home on the player each frame;
        // at speed 0.8 it covers 0.8 units per second.
        transform.LookAt(Player.transform.position);
        transform.Translate(Vector3.forward * Time.deltaTime * speed);

        // A new Explot starts on every frame without a hit, and the first one to end its
        // live-second wait destroys the bullet.
        if (!hit.bulletHit)
        {
            StartCoroutine(Explot());
        }
        
        // The flags belong to this bullet; explo lets one hit start this once.
        if((hit.bulletHit || hit.blade) && !explo)
        {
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
        explo = true;
        // A blade hit skips Hit, so cutting the bullet explodes it without pushing the player.
        if(!hit.blade)
        StartCoroutine(Hit());

        yield return new WaitForSeconds (0.05f);
        hit.blade = false;
        hit.bulletHit = false;
        Destroy(gameObject, .15f);
        explosion = (GameObject) Instantiate(ExploPrefab, transform.position, transform.rotation);
    }

    IEnumerator Hit()
    {
        // With right true the player is pushed through hitLeft, otherwise through hitRight; the
        // flag is held for 0.1 s and then cleared.
        if (right)
        {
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
