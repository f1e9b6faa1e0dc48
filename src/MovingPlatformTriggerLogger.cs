/*
 * Logs each entering collider and whether its tag is Moving Platform.
 */
using System;
using UnityEngine;

[Serializable]
public class MovingPlatformTriggerLogger : MonoBehaviour
{
	public virtual void OnTriggerEnter(Collider other)
	{
		print("hmm collision with " + other);
		if (other.tag == "Moving Platform") print("wow. got thsi far"); else print("fuck");
	}

	public virtual void Main()
	{
	}
}
