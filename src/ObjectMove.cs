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
		// Starts a new coroutine every frame, so many run at once.
		StartCoroutine(move());
	}

	/// <summary>
	/// Each coroutine shifts x once by deltaTime times speed, e.g. 0.016 × 0.01 = 0.00016. While
	/// right is true, x decreases. right flips after Timer seconds.
	/// </summary>
	public virtual IEnumerator move()
	{
		if (right)
		{
			float h;
			float x = (h = transform.position.x - Time.deltaTime * speed);
			Vector3 v;
			Vector3 y = (v = transform.position);
			float j;
			y.x = (j = h);
			Vector3 vector;
			transform.position = (vector = y);
			yield return new WaitForSeconds(Timer);
			right = false;
		}
		if (!right)
		{
			float x;
			float h = (x = transform.position.x + Time.deltaTime * speed);
			Vector3 v;
			Vector3 y = (v = transform.position);
			float j;
			y.x = (j = h);
			Vector3 vector;
			transform.position = (vector = y);
			yield return new WaitForSeconds(Timer);
			right = true;
		}
	}

	public virtual void Main()
	{
	}
}
