/*
 * Logs a line when an OnPlayerDeath message reaches this object.
 */
using UnityEngine;
[System.Serializable]
public class TestScript : MonoBehaviour {
	public virtual void OnPlayerDeath() {
		print("OnPlayerDeath message received in camera");
	}
	
	public virtual void Main() {
	}
}
