/*
 * Pins the player at this object with no gravity while a collider tagged Trigger stays inside it;
 * after 4.5 s Start1 clears once, and the next Update runs Final, which resets gravity and speed,
 * nudges the player and destroys this object.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class IntroGame : MonoBehaviour {

    Transform PlayerHere;
    bool once = true;

    static public bool Intro;


	void Start () {
        Intro = true;

        PlayerHere = GameObject.FindWithTag("Player").transform;
        
        PlayerPrefs.SetInt("level",1);
        
        // A nonzero saved Intro value skips the intro: the flag is cleared and this object is
        // removed.
        if(PlayerPrefs.GetInt("Intro") != 0) {
            Intro = false;
            Destroy(gameObject);
        }
	}
    void Update() {

        if(!once)
            Final();
    }
    public IEnumerator Start1() {
        Intro = true;
        PlayerHere.transform.position = gameObject.transform.position;

        CharacterControler2D.gravity = 0;
        CharacterControler2D.verticalSpeed = 0;

        yield return new WaitForSeconds(4.5f);
        CharacterControler2D.gravity = 10;
        once = false;

    }
    public void Final() {

        Intro = false;
        CharacterControler2D.gravity = 5;
        PlayerHere.transform.position = PlayerHere.transform.position + new Vector3(-0.3f,0,0);
        CharacterControler2D.verticalSpeed = 1.8f;

        Destroy(gameObject);

       

    }
    void OnTriggerStay(Collider other){

        if(other.gameObject.tag == "Trigger" && once)
            StartCoroutine(Start1());

    }
}
