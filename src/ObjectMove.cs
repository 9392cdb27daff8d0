/*
 * Shifts the object along x, first toward negative x and then back, flipping direction after Timer
 * seconds.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class ObjectMove : MonoBehaviour
{
	public float speed;

	public int Timer;

	private bool right;

	public ObjectMove()
	{
		speed = 0.01f;
		Timer = 25;
		right = true;
	}

	public virtual void Update()
	{
		// A new move coroutine starts every frame, and each one nudges the object once before
		// waiting.
		StartCoroutine(move());
	}

	public virtual IEnumerator move()
	{
		if (right)
		{
			Vector3 position = transform.position;
			position.x = position.x - Time.deltaTime * speed;
			transform.position = position;
			// At speed 0.01 and 60 frames per second each nudge is about 0.00017 units; the flag
			// flips Timer seconds after the nudge.
			yield return new WaitForSeconds(Timer);
			right = false;
		}
		if (!right)
		{
			Vector3 position = transform.position;
			position.x = position.x + Time.deltaTime * speed;
			transform.position = position;
			yield return new WaitForSeconds(Timer);
			right = true;
		}
	}

	public virtual void Main()
	{
	}
}
