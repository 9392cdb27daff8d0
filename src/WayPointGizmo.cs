/*
 * Draws a waypoint icon at this object's position in the Scene view.
 */
using System;
using UnityEngine;

[Serializable]
public class WayPointGizmo : MonoBehaviour
{
	public WayPointGizmo()
	{
	}

	public virtual void OnDrawGizmos()
	{
		Gizmos.DrawIcon(transform.position, "Waypoint.tif");
	}

	public virtual void Main()
	{
	}
}
