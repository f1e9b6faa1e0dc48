/*
 * Hides the whole subtree under transformToActivate until a Player-tagged collider enters this
 * trigger, then shows it again. Only its children are toggled, never transformToActivate itself;
 * ActivateAllChildren recurses depth-first, setting descendants before their parent.
 */
using UnityEngine;
[System.Serializable]
public class ActivateBadCubeFallTrap : MonoBehaviour {
	public Transform transformToActivate;
	
	public virtual void Awake() {
		foreach (Transform tf in transformToActivate.transform) {
			ActivateAllChildren(false, tf.gameObject);
		}
	}
	
	public virtual void OnTriggerEnter(Collider other) {
		if (other.gameObject.tag == "Player") {
			foreach (Transform tf in transformToActivate.transform) {
				ActivateAllChildren(true, tf.gameObject);
			}
		}
	}
	
	public virtual void ActivateAllChildren(bool activate, GameObject parentObject) {
		foreach (Transform childTransform in parentObject.transform) {
			ActivateAllChildren(activate, childTransform.gameObject);
		}
		parentObject.active = activate;
	}
	
	public virtual void Main() {
	}
}
