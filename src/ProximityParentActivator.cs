/*
 * Turns its parent on while the Player is inside this trigger and off otherwise; Awake starts the
 * parent hidden.
 */
using UnityEngine;
[System.Serializable]
public class ProximityParentActivator : MonoBehaviour {
	[System.NonSerialized]
	public GameObject dad;
	
	public virtual void Awake() {
		dad = transform.parent.gameObject;
		dad.active = false;
	}
	
	public virtual void OnTriggerEnter(Collider other) {
		if (other.gameObject.tag == "Player") {
			dad.active = true;
		}
	}
	
	public virtual void OnTriggerExit(Collider other) {
		if (other.gameObject.tag == "Player") {
			dad.active = false;
		}
	}
	
	public virtual void Main() {
	}
}
