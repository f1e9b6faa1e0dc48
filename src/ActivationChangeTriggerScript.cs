using UnityEngine;
[System.Serializable]
public class ActivationChangeTriggerScript : MonoBehaviour {
	public virtual void OnTriggerEnter(Collider other) {
		if (other.gameObject.tag == "Player") {
			print("starting the activatinDeactivation");
			// Level one is switched off before level two is switched on; Find skips inactive
			// objects, so level two is looked up among the children of levels.
			ActivateAllChildren(false, GameObject.Find("/levels/level one").gameObject);
			ActivateAllChildren(true, GameObject.Find("/levels").transform.Find("level two").gameObject);
		}
	}
	
	/// <summary>
	/// Sets a whole subtree, including parentObject itself; a null object is ignored.
	/// </summary>
	public virtual void ActivateAllChildren(bool activate, GameObject parentObject) {
		if (parentObject == null) {
			return;
		}
		foreach (Transform childTransform in parentObject.transform) {
			ActivateAllChildren(activate, childTransform.gameObject);
		}
		parentObject.active = activate;
	}
	
	public virtual void Main() {
	}
}
