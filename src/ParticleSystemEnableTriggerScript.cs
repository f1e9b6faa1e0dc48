/*
 * Runs the legacy particle emitters under its parent only while the Player is inside this trigger.
 * Awake collects every ParticleEmitter in the parent's hierarchy, including this object's own, and
 * disables them until entry.
 */
using UnityEngine;
using System.Collections.Generic;
[System.Serializable]
public class ParticleSystemEnableTriggerScript : MonoBehaviour {
	public Component[] emitters;
	
	public virtual void Awake() {
		emitters = transform.parent.GetComponentsInChildren(typeof(ParticleEmitter));
		setEmittersEnabled(false);
	}
	
	public virtual void OnTriggerEnter(Collider other) {
		if (other.gameObject.tag == "Player") {
			setEmittersEnabled(true);
		}
	}
	
	public virtual void OnTriggerExit(Collider other) {
		if (other.gameObject.tag == "Player") {
			setEmittersEnabled(false);
		}
	}
	
	public virtual void setEmittersEnabled(bool enabled) {
		foreach (ParticleEmitter em in emitters) {
			em.enabled = enabled;
		}
	}
	
	public virtual void Main() {
	}
}
