/*
 * When a Player-tagged collider enters, deactivates everything under the /levels/level two object,
 * recursing depth-first so descendants go inactive before their parents; the level two object
 * itself stays active.
 */
using UnityEngine;
[System.Serializable]
public class DeactivateLevelTwoTriggerScript : MonoBehaviour {
	public virtual void OnTriggerEnter(Collider other) {
		if (other.gameObject.tag == "Player") {
			print("starting the level two deactivation");
			GameObject levelToDeactivate = GameObject.Find("/levels/level two").gameObject;
			foreach (Transform tf in levelToDeactivate.transform) {
				ActivateAllChildren(false, tf.gameObject);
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
