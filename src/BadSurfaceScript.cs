/*
 * Spins about Y at spinSpeed degrees per second while shouldBeActive is set; otherwise Update
 * deactivates the object.
 */
using UnityEngine;
[System.Serializable]
public class BadSurfaceScript : MonoBehaviour {
	public bool shouldBeActive;
	public float spinSpeed;
	
	public BadSurfaceScript() {
		shouldBeActive = false;
	}
	
	public virtual void Update() {
		if (!shouldBeActive) {
			gameObject.active = false;
		} else {
			transform.Rotate(new Vector3(0, spinSpeed, 0) * Time.deltaTime);
		}
	}
	
	/// <summary>
	/// Reactivates first so that Update runs again and acts on the new flag.
	/// </summary>
	public virtual void SetShouldBeActive(bool shouldBe) {
		gameObject.active = true;
		shouldBeActive = shouldBe;
	}
	
	public virtual void Main() {
	}
}
