/*
 * Gives the rigidbody a one-time upward push of upForceConstant when it wakes.
 */
using UnityEngine;
[System.Serializable]
public class LightSpaceCubeScript : MonoBehaviour {
	public float upForceConstant;
	
	public virtual void Awake() {
		rigidbody.AddForce(Vector3.up * upForceConstant);
	}
	
	public virtual void Main() {
	}
}
