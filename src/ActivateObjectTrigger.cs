/*
 * One-shot trigger: while a Player-tagged collider is inside, it recursively activates and
 * deactivates the listed objects, then disables its own object so it fires only once.
 */
using System;
using UnityEngine;

[Serializable]
public class ActivateObjectTrigger : MonoBehaviour
{
	public GameObject[] targetsToActivate;

	public GameObject[] targetsToDeactivate;

	public virtual void OnTriggerStay(Collider other)
	{
		// Logs for every collider, before the tag check.
		print("entered active transform trigger");
		if (other.gameObject.tag == "Player")
		{
			print("active transform trigger found player");
            for (int i = 0; i < targetsToActivate.Length; i++) { targetsToActivate[i].SetActiveRecursively(true); }
            for (int i = 0; i < targetsToDeactivate.Length; i++) { targetsToDeactivate[i].SetActiveRecursively(false); }
			this.gameObject.active = false;
		}
	}

	public virtual void Main()
	{
	}
}
