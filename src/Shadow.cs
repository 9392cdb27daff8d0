using System;
using UnityEngine;

[Serializable]
public class Shadow : MonoBehaviour
{
	/// <summary>
	/// Static, so one flag is shared by every Shadow zone; leaving any zone clears it.
	/// </summary>
	public static bool dark;

	public bool thisOne;

	public Shadow()
	{
	}

	static Shadow()
	{
	}

	/// <summary>
	/// Sets the flags on every contact step while the player's Trigger collider is inside, so dark
	/// is set again after another zone clears it.
	/// </summary>
	public virtual void OnTriggerStay(Collider other)
	{
		if (other.gameObject.tag == "Trigger")
		{
			dark = true;
			thisOne = true;
		}
	}

	public virtual void OnTriggerExit(Collider other)
	{
		if (other.gameObject.tag == "Trigger")
		{
			dark = false;
			thisOne = false;
		}
	}

	/// <summary>
	/// Shows a light zone icon at the zone's position in the Scene view.
	/// </summary>
	public virtual void OnDrawGizmos()
	{
		Gizmos.DrawIcon(transform.position, "LightZoneIcon.png");
	}

	public virtual void Main()
	{
	}
}
