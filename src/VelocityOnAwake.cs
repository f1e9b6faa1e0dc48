/*
 * Sets the rigidbody's velocity once, on Awake, to the configured vector.
 */
using System;
using UnityEngine;

[Serializable]
public class VelocityOnAwake : MonoBehaviour
{
	public Vector3 velocity;

	public virtual void Awake()
	{
		this.rigidbody.velocity = velocity;
	}

	public virtual void Main()
	{
	}
}
