/*
 * While a Player-tagged collider is inside this trigger, moves it to the warp point's x and y and
 * keeps its own z.
 */
using System;
using UnityEngine;

[Serializable]
public class TeleportVertically : MonoBehaviour
{
	public Transform warpPoint;

	public virtual void OnTriggerStay(Collider other)
	{
		if (other.gameObject.tag == "Player")
		{
			float yPos = warpPoint.position.y;
            other.transform.position = new Vector3(other.transform.position.x, yPos, other.transform.position.z);
			float xPos = warpPoint.position.x;
            other.transform.position = new Vector3(xPos, other.transform.position.y, other.transform.position.z);
		}
	}

	public virtual void Main()
	{
	}
}
