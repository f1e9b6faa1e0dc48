/*
 * Launches a Player-tagged collider entering the trigger with ForceJump(boostSpeed), emits the
 * child splash particles and plays this object's audio.
 */
using UnityEngine;
[System.Serializable]
public class BoostPadScript : MonoBehaviour {
	public float boostSpeed;
	
	public virtual void OnTriggerEnter(Collider other) {
		if (other.gameObject.tag == "Player") {
			other.GetComponent<PlatformerController>().ForceJump(boostSpeed);
			transform.Find("splash").particleEmitter.Emit();
			audio.Play();
		}
	}
	
	public virtual void Main() {
	}
}
