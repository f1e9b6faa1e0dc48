/*
 * Shows a skull icon in the editor at this trigger's position.
 */
using UnityEngine;

[System.Serializable]
public class DeathTrigger : MonoBehaviour {
	public void OnTriggerEnter(Collider other) {
	}
	
	public void OnDrawGizmos() {
		Gizmos.DrawIcon(this.transform.position, "Skull And Crossbones Icon.tif");
	}
}
