/*
 * Moves any collider tagged Light Space Cube down to y = -120 on entry, keeping its x and z.
 */
using UnityEngine;
[System.Serializable]
public class LightSpaceCubeTransporterScript : MonoBehaviour {
	public virtual void OnTriggerEnter(Collider other) {
		if (other.tag == "Light Space Cube") {
			int newY = -120;
			Vector3 pos = other.transform.position;
			pos.y = newY;
			other.transform.position = pos;
		}
	}
	
	public virtual void Main() {
	}
}
