/*
 * Adds velocity to the position each frame, so the speed depends on frame rate.
 */
using UnityEngine;
[System.Serializable]
public class VelocityComponent : MonoBehaviour {
	public Vector3 velocity;
	
	public virtual void Update() {
		transform.position = transform.position + velocity;
	}
	
	public virtual void Main() {
	}
}
