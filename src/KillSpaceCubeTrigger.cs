/*
 * Destroys any collider entering the trigger whose object is named exactly "space cube".
 */
using UnityEngine;
[System.Serializable]
public class KillSpaceCubeTrigger : MonoBehaviour {
	public virtual void OnTriggerEnter(Collider other) {
		if (other.name == "space cube") {
			Destroy(other.gameObject);
		}
	}
	
	public virtual void Main() {
	}
}
