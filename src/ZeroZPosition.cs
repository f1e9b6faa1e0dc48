/*
 * Each frame, forces this object's z position to 0 and keeps x and y.
 */
using System;
using UnityEngine;

[Serializable]
public class ZeroZPosition : MonoBehaviour
{
	public virtual void Update()
	{
		int z = 0;
        this.transform.position = new Vector3(this.transform.position.x, this.transform.position.y, z);
	}

	public virtual void Main()
	{
	}
}
