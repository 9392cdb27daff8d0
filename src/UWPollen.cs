/*
 * Flies a pollen object toward the waypoint1-tagged object, then after live * 0.5 s toward the
 * pulpo-tagged one. Update starts GotoPulpo every frame, and each run moves one frame's step. With
 * live 9 the target switches at 4.5 s, shaking clears at 9 s, and destruction follows 9 s later.
 */
using UnityEngine;
using System.Collections;

public class UWPollen : MonoBehaviour 
{

    public float speed = 0.8f;
    public int live = 9;
    private bool explo = false;
    private GameObject Waypoint;


    void Start () 
    {
        Waypoint = GameObject.FindWithTag("waypoint1");
	}
	
	void Update () 
    {
        StartCoroutine(GotoPulpo());
	}


    IEnumerator GotoPulpo()
    {
        
        transform.LookAt(Waypoint.transform.position);
        transform.Translate(Vector3.forward * Time.deltaTime * speed);

        yield return new WaitForSeconds(live * 0.5f);

        Waypoint = GameObject.FindWithTag("pulpo");
        
        yield return new WaitForSeconds(live * 0.5f);
        GoodPollen.shaking = false;
        Destroy(gameObject, live);
    }
}
