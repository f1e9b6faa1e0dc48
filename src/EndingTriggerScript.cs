/*
 * Keeps its x equal to the camera's every frame. On Player entry it locks the camera through
 * SetLocked, waits one second, then sends SetIsDead and an optional OnWin to the player.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
[System.Serializable]
public class EndingTriggerScript : MonoBehaviour {
	public Transform cam;
	
	public virtual IEnumerator OnTriggerEnter(Collider other) {
		if (other.gameObject.tag == "Player") {
			cam.SendMessage("SetLocked", true);
			yield return new WaitForSeconds(1);
			// one second delay for stylistic purposes
			other.gameObject.SendMessage("SetIsDead", true);
			other.gameObject.SendMessage("OnWin", SendMessageOptions.DontRequireReceiver);
		}
	}
	
	public virtual void Update() {
		float cameraX = cam.transform.position.x;
		Vector3 pos = transform.position;
		pos.x = cameraX;
		transform.position = pos;
	}
	
	public virtual void Main() {
	}
}
