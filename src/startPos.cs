/*
 * Stores this object's x and y in PlayerPrefs as savedX and savedY, sets level to 1 and Intro to
 * 0. levelstatus is written as 1 only when its stored value is 1 or lower, so a higher value is
 * kept. After 0.1 s, the savePos-tagged object is moved onto this position.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
[Serializable]
public class startPos : MonoBehaviour
{
    private GameObject SavePos;
    private Transform myTransform;
    
    public virtual void Awake()
    {
        myTransform = this.transform;
    }
    
    public virtual IEnumerator Start()
    {
        PlayerPrefs.SetFloat("savedX", this.transform.position.x);
        PlayerPrefs.SetFloat("savedY", this.transform.position.y);
        PlayerPrefs.SetInt("level", 1);
        if (PlayerPrefs.GetInt("levelstatus") <= 1)
            PlayerPrefs.SetInt("levelstatus", 1);
        PlayerPrefs.SetInt("Intro", 0);
        yield return new WaitForSeconds(0.1f);
        SavePos = GameObject.FindWithTag("savePos");
        SavePos.transform.position = this.transform.position;
    }
    
    public virtual void Update()
    {
    }
}
