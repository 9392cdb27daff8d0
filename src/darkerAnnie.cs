using UnityEngine;
using System.Collections;

[System.Serializable]
///// <summary>
///// Darker annie.
/////Luminescence between echolocation  and shadow or normal object.
///// </summary>
public class darkerAnnie : MonoBehaviour {

    public bool bubble;

    public void  Start () {

        renderer.enabled = true;

        // Writing renderer.material gives this object its own material copy, so tinting does not
        // affect others.
        renderer.material.SetColor("_Color", new Color(1,1,1,1));

	}
	
    /// <summary>
    /// Depend of tag GameObject.
    /// </summary>
    void FixedUpdate () {

        // Darkness dims to 70%; bubble sprites keep 0.4 alpha in both lighting states.
        if(Shadow.dark && !bubble)
            renderer.material.SetColor("_Color", new Color(0.7f,0.7f,0.7f,1));
        else if (Shadow.dark && bubble)
            renderer.material.SetColor("_Color", new Color(0.7f,0.7f,0.7f,0.4f));
        else if (bubble)
            renderer.material.SetColor("_Color", new Color(1,1,1,0.4f));
        else 
            renderer.material.SetColor("_Color", new Color(1,1,1,1));

    
        // Starts a new Die coroutine each physics step while die is set; the last one re-shows the
        // sprite 1.5 s later.
        if(CharacterControler2D.die)
            StartCoroutine(Die());

	}
    /// <summary>
    /// Make player invisible To show fake player of script controler dive.
    /// </summary>
    /// <returns></returns>
    public IEnumerator Die()
    {
        renderer.enabled = false;
        yield return new WaitForSeconds(1.5f);
        renderer.enabled = true;
    }
}
