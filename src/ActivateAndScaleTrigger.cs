/*
 * Hides the target object on Awake, then, when a Player-tagged collider enters this trigger, shows
 * it and sends it SetShouldBeActive with true.
 */
using System;
using UnityEngine;

[Serializable]
public class ActivateAndScaleTrigger : MonoBehaviour
{
	public Transform transformToActivate;

	public virtual void Awake()
	{
        transformToActivate.gameObject.active = false;
	}

	public virtual void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == "Player")
		{
			transformToActivate.gameObject.active = true;
			transformToActivate.gameObject.SendMessage("SetShouldBeActive", true);
		}
	}

	public virtual void Main()
	{
	}
}
