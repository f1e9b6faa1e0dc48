/*
 * Spins this object around its y axis in degrees per second, at one of two speeds chosen by the
 * flag that SetActive sets.
 */
using System;
using UnityEngine;

[Serializable]
public class RotateCheckpointGlow : MonoBehaviour
{
	public float activatedSpeed;

	public float unActivatedSpeed;

	[NonSerialized]
	public bool activated = false;

	public virtual void Update()
	{
		if (activated) this.transform.Rotate(new Vector3(0, activatedSpeed, 0) * Time.deltaTime); else this.transform.Rotate(new Vector3(0, unActivatedSpeed, 0) * Time.deltaTime);
	}

	public virtual void SetActive(bool isActive)
	{
		this.activated = isActive;
	}

	public virtual void Main()
	{
	}
}
