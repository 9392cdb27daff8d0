/*
 * Turns touches on this on-screen button into jump or vertical input. Touches are raycast from the
 * MyCamera-tagged camera. A touch beginning on a jump button starts Jump, or sets movementY to 1
 * on a ladder or underwater. On a crouch button it sets movementY to -1. Ending touches clear
 * these values.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class jumpcontrol : MonoBehaviour {
    public LayerMask mask = -1;
    RaycastHit hit;
    GameObject myCamera;
    Camera cam;
    public bool meshRenderSi;

    void Start() {
        myCamera = GameObject.FindWithTag("MyCamera");
        transform.parent = myCamera.transform;
        cam = myCamera.GetComponent(typeof(Camera)) as Camera;

        if (!meshRenderSi && renderer)
            renderer.enabled = false;
        // Levels 7 and above count as underwater; the saved level is read only once, at Start.
        if (PlayerPrefs.GetInt("level") >= 7)
            underwater = true;
        transform.position = new Vector3(transform.position.x, transform.position.y, -1.5f);

    }

    public bool jump;
    public bool crouch;
    private bool underwater;
    private bool jumping;

    void Update() {

        foreach (Touch touch in Input.touches) {
            Ray ray = cam.ScreenPointToRay(touch.position);

            if (Physics.Raycast(ray, out hit, 100, mask.value) && !CharacterControlerDive.rocket) {

                if (hit.collider.gameObject == gameObject && touch.phase == TouchPhase.Began) {
                    // Jump starts unless the player is both on a ladder and underwater, while
                    // climbing input starts if either holds. So on a ladder out of water one tap
                    // does both.
                    if (jump && !jumping ) if (!CharacterControler2D.ladder || !underwater)
                        StartCoroutine(Jump());
                    if (jump) if (CharacterControler2D.ladder || underwater)
                            Joystick.movementY = 1; 
                    if (crouch && !jump && !CharacterControlerDive.rocket)
                        Joystick.movementY = -1 ;
                }
                // Ended touches reset state if their ray hits any masked collider, not only this
                // button.
                if (touch.phase == TouchPhase.Ended) {
                    if (jump) if (!CharacterControler2D.ladder || !underwater) {
                            touch1.jump1 = false;
                            jumping = false;
                        }
                    if (jump) if (CharacterControler2D.ladder || underwater)
                            Joystick.movementY = 0;
                    if (crouch && !CharacterControlerDive.rocket)
                        Joystick.movementY = 0 ;
                }
            }
        }
        // With no finger down the jump flag and vertical movement reset, if this button's layer is
        // in the mask; not on a ladder, where NoDpadControl keeps the vertical movement too.
        if (Input.touchCount <= 0 && (mask.value & 1 << gameObject.layer) != 0 && !CharacterControlerDive.rocket && !CharacterControler2D.ladder) 
        {
            touch1.jump1 = false;
            Joystick.movementY = 0;
        }
    }
    /// <summary>
    /// Vertical input is zeroed before jump1 is held true for 0.4 s.
    /// </summary>
    public IEnumerator Jump() {
        Joystick.movementY = 0;
        touch1.jump1 = true;

        yield return new WaitForSeconds(0.4f);

        touch1.jump1 = false;

    }
}
