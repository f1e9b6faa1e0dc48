/*
 * Sends OnDeath to any Player-tagged object that stays in this trigger or collides with it;
 * DontRequireReceiver avoids an error when no handler exists.
 */
using System;
using UnityEngine;

[Serializable]
public class KillPlayer : MonoBehaviour
{
	public virtual void OnTriggerEnter(Collider other)
	{
	}

	/// <summary>
	/// Runs on every physics step while the player stays inside, so OnDeath may be sent repeatedly.
	/// </summary>
	public virtual void OnTriggerStay(Collider other)
	{
		if (other.gameObject.tag == "Player")
		{
			print("kill player trigger killing player");
			other.gameObject.SendMessage("OnDeath", SendMessageOptions.DontRequireReceiver);
		}
	}

	public virtual void OnCollisionEnter(Collision collision)
	{
	    if (collision.collider.gameObject.tag == "Player")
		{
			print("kill player trigger killing player");
			collision.collider.gameObject.SendMessage("OnDeath", SendMessageOptions.DontRequireReceiver);
		}
	}

	public virtual void Main()
	{
	}
}
