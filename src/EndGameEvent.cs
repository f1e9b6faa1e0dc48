using System;
using UnityEngine;

[Serializable]
public class EndGameEvent : MonoBehaviour
{
	public GameObject playerCamera;

	public virtual void OnTriggerStay(Collider other)
	{
		if (other.gameObject.tag == "Player")
		{
			other.SendMessage("OnEndGame");
			playerCamera.SendMessage("OnEndGame");
		}
		// Runs for any collider, so the first thing to touch it, player or not, uses it up.
		this.gameObject.active = false;
	}

	public virtual void Main()
	{
	}
}
