/*
 * Turns touches on this left or right on-screen button into the shared horizontal input
 * Joystick.movementH. Each frame, unless the dive character is in rocket mode, every touch is
 * raycast from the MyCamera-tagged camera. A touch beginning on this button sets -1 or 1, an
 * ending touch resets it to 0, and a horizontal drag of 15 or more per frame sets the direction.
 * With no touches both axes reset, the vertical one only off a ladder.
 */
using System;
using UnityEngine;

[System.Serializable]
public class NoDpadControl : MonoBehaviour {

    public bool leftWalk;
    public bool meshRenderSi;

    public LayerMask mask = -1;
    Camera cam;
    int controls;
    RaycastHit hit;
    GameObject myCamera;

    void Start() {
        myCamera = GameObject.FindWithTag("MyCamera");
        // Parenting to the camera makes the button move with it.
        transform.parent = myCamera.transform;
        cam = myCamera.GetComponent(typeof(Camera)) as Camera;
        controls = PlayerPrefs.GetInt("controls");
        if (!meshRenderSi && renderer)
            renderer.enabled = false;

        transform.position = new Vector3(transform.position.x, transform.position.y, -1.5f);
    }
    void Update() {


        if (!CharacterControlerDive.rocket) {

            if (Input.touchCount >= 1) {
                foreach (Touch touch in Input.touches) {
                    Ray ray = cam.ScreenPointToRay(touch.position);

                    if (Physics.Raycast(ray, out hit, 100, mask.value)) {
                        if (hit.collider.gameObject == gameObject && touch.phase == TouchPhase.Began) 
                        {
                            // With saved controls value 4 the tilt reading in
                            // CharacterControlerDive drives movementH, so taps on the buttons
                            // leave it alone.
                            if (leftWalk && controls != 4)
                            {
                                if (meshRenderSi)
                                {
                                    animation.Play("left");
                                }
                                Joystick.movementH = -1;
                            }
                            if (!leftWalk && controls != 4)
                            {
                                if (meshRenderSi)
                                    animation.Play("right");
                                Joystick.movementH = 1;
                            }
                        }


                        // An ended touch resets movementH if its ray hit any collider in the mask,
                        // not only this button.
                        if (touch.phase == TouchPhase.Ended) {
                            if (leftWalk && controls != 4)
                                {
                                    if(meshRenderSi)
                                        animation.Play("idle");
                                    Joystick.movementH = 0 ;
                                }
                                if (!leftWalk && controls != 4)
                                {

                                    if(meshRenderSi)
                                        animation.Play("idle");
                                    Joystick.movementH = 0;
                                }

                        }         
                        // A drag overrides the tap result in the same frame: a touch moving 20 to
                        // the right sets 1 whichever button its ray hit, as long as that collider
                        // is in the mask.
                        if (touch.deltaPosition.x >= 15) {
                            Joystick.movementH = 1;
                            if(meshRenderSi)
                                animation.Play("left");
                        }
                        if (touch.deltaPosition.x <= -15) {
                            Joystick.movementH = -1;
                            if(meshRenderSi)
                                  animation.Play("right");
                        }
                    }
                }
            }
            else {

                Joystick.movementH = 0;
                
                if (!CharacterControler2D.ladder)
                    Joystick.movementY = 0;
                
                if(meshRenderSi)
                    animation.Play("idle");


            }
            // The layer number is compared with the mask value directly, not as a bit test; when
            // they are equal, two or more fingers stop both axes.
            if (Input.touchCount >= 2 && gameObject.layer == mask)
            {
                    Joystick.movementH = 0;
                    Joystick.movementY = 0;
                    
                    if (meshRenderSi)
                        animation.Play("idle");
            }




        }
    }

}
