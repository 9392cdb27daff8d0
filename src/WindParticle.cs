using UnityEngine;
using System.Collections;

[System.Serializable]

///// <summary>
///// Wind particle.
/////Turn On or off particle Wind  in every axis.
///// </summary>
public class WindParticle : MonoBehaviour {

    public bool UWSwitch;

    public void Start () {


        // Emission stops after a short burst: 0.5 s when UWSwitch is set, 0.8 s otherwise.
        StartCoroutine (Particle1());

    }
    /// <summary>
    /// Every axis have different physics.
    /// </summary>
    /// <returns></returns>
    public IEnumerator Particle1(){

        // Only one of the two branches runs, since UWSwitch is read before each wait.
        if(!UWSwitch){
            yield return new WaitForSeconds(0.8f);
            particleEmitter.emit = false;}

        if(UWSwitch){
            yield return new WaitForSeconds(0.5f);
           particleEmitter.emit = false;}

    }
}
