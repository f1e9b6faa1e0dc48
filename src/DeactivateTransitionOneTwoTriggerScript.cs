/*
 * When a Player-tagged collider enters, switches off every descendant of /levels/level transition
 * one to two, recursing depth-first so children are set before parents. The transition object
 * itself stays active, and GameObject.Find can only find it while it is active.
 */
using UnityEngine;
[System.Serializable]
public class DeactivateTransitionOneTwoTriggerScript : MonoBehaviour {
	public virtual void OnTriggerEnter(Collider other) {
		if (other.gameObject.tag == "Player") {
			print("starting transition one-two deactivation");
			GameObject levelToDeactivate = GameObject.Find("/levels/level transition one to two").gameObject;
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
