/*
 * Component whose Update is empty, so it does nothing at runtime.
 */
using System;
using UnityEngine;

[Serializable]
public class MeshCombiner : MonoBehaviour
{
	public virtual void Update()
	{
	}

	public virtual void Main()
	{
	}
}
