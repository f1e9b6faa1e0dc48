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
			// Only the player uses it up; anything else passes through.
			this.gameObject.active = false;
		}
	}

	public virtual void Main()
	{
	}
}
