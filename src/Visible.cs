/*
 * Keeps this component enabled only while its renderer is seen by a camera.
 */
using System;
using UnityEngine;

[Serializable]
public class Visible : MonoBehaviour
{
	public Visible()
	{
	}

	public virtual void OnBecameVisible()
	{
		enabled = true;
	}

	public virtual void OnBecameInvisible()
	{
		enabled = false;
	}

	public virtual void Main()
	{
	}
}
