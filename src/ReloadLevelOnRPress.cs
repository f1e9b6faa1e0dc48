/*
 * Pressing R loads the scene at build index 1, whatever scene is currently open.
 */
using UnityEngine;
[System.Serializable]
public class ReloadLevelOnRPress : MonoBehaviour {
	public virtual void Update() {
		if (Input.GetKeyDown("r")) {
			print("reloading scene");
			Application.LoadLevel(1);
		}
	}
	
	public virtual void Main() {
	}
}
