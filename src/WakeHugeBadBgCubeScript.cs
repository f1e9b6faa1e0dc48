/*
 * On the first Player entry only, sets the huge background cube's rigidbody moving upward at
 * initialYVelocity, then after timeBeforeBgDestroyed seconds destroys it and the spaceCubes
 * object. entered blocks repeat triggers both during and after the wait.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
[System.Serializable]
public class WakeHugeBadBgCubeScript : MonoBehaviour {
	public GameObject hugeBgCube;
	public GameObject spaceCubes;
	public float initialYVelocity;
	public float timeBeforeBgDestroyed;
	[System.NonSerialized]
	public bool entered;
	
	public WakeHugeBadBgCubeScript() {
		entered = false;
	}
	
	public virtual IEnumerator OnTriggerEnter(Collider other) {
		if (other.gameObject.tag == "Player" && !entered) {
			entered = true;
			hugeBgCube.rigidbody.velocity = new Vector3(0, initialYVelocity, 0);
			yield return new WaitForSeconds(timeBeforeBgDestroyed);
			Destroy(hugeBgCube);
			Destroy(spaceCubes);
		}
	}
	
	public virtual void Main() {
	}
}
