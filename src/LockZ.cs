/*
 * On Awake, uses the AnchoredPointMaker on the same object to create an anchor point, then each
 * frame copies the anchor's z onto this object and leaves x and y free.
 */
using System;
using UnityEngine;

[Serializable]
public class LockZ : MonoBehaviour
{
	[NonSerialized]
	public Transform anchoredPoint;

	public virtual void Awake()
	{
		AnchoredPointMaker anchoredPointMaker = (AnchoredPointMaker)this.gameObject.GetComponent("AnchoredPointMaker");
		anchoredPoint = anchoredPointMaker.MakeAnchoredPoint().transform;
	}

	public virtual void Update()
	{
		float z = anchoredPoint.position.z;
        this.transform.position = new Vector3(this.transform.position.x, this.transform.position.y, z);
	}

	public virtual void Main()
	{
	}
}
