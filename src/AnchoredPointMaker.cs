/*
 * Spawns copies of a point prefab parented under the level root, placed either at this object's
 * position or at a given point with no rotation.
 */
using System;
using UnityEngine;

[Serializable]
public class AnchoredPointMaker : MonoBehaviour
{
	public GameObject justAPointPrefab;

	public GameObject levelRoot;

	public virtual GameObject MakeAnchoredPoint()
	{
		GameObject instance = (GameObject)Instantiate(justAPointPrefab);
		// As a child of the level root, the point moves, rotates and scales along with that root.
		instance.transform.parent = levelRoot.transform;
		instance.transform.position = this.transform.position;
		return instance;
	}

	public virtual GameObject MakeAnchoredPoint(Vector3 instancePoint)
	{
		GameObject instance = (GameObject)Instantiate(justAPointPrefab, instancePoint, Quaternion.identity);
		instance.transform.parent = levelRoot.transform;
		return instance;
	}

	public virtual void Main()
	{
	}
}
