/*
 * Draws a skull-and-crossbones icon at this object's position in the Scene view.
 */
using System;
using UnityEngine;

[Serializable]
public class DrawSkullGizmo : MonoBehaviour
{
	public virtual void OnDrawGizmos()
	{
		Gizmos.DrawIcon(this.transform.position, "Skull And Crossbones Icon.tif");
	}

	public virtual void Main()
	{
	}
}
