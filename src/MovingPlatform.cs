/*
 * Logs a message when a trigger is entered and when a collision begins.
 */
using System;
using UnityEngine;

[Serializable]
public class MovingPlatform : MonoBehaviour
{
	public virtual void OnTriggerEnter(Collider other)
	{
		print("tringger");
	}

	public virtual void OnCollisionEnter(Collision collision)
	{
		print("coll");
	}

	public virtual void Main()
	{
	}
}
