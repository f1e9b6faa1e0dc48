/*
 * Keeps the object unparented: the parent is cleared in Awake and again every frame, undoing any
 * reparenting.
 */
using UnityEngine;
[System.Serializable]
public class DetachFromParentScript : MonoBehaviour {
	public virtual void Awake() {
		transform.parent = null;
	}
	
	public virtual void Update() {
		transform.parent = null;
	}
	
	public virtual void Main() {
	}
}
