/*
 * Shows its parent's text only after repeated deaths here: Awake hides the parent's renderer, the
 * trigger events track whether the Player is inside, and OnPlayerDeath counts only deaths that
 * happen while inside.
 */
using UnityEngine;
[System.Serializable]
public class AdviceTriggerScript : MonoBehaviour {
	[System.NonSerialized]
	public GameObject adviceText;
	public int deathsBeforeAdvice;
	[System.NonSerialized]
	public bool playerInside;
	[System.NonSerialized]
	public int areaDeathCount;
	
	public AdviceTriggerScript() {
		playerInside = false;
		areaDeathCount = 0;
		deathsBeforeAdvice = 5;
	}
	
	public virtual void Awake() {
		adviceText = transform.parent.gameObject;
		adviceText.renderer.enabled = false;
	}
	
	public virtual void OnTriggerEnter(Collider other) {
		if (other.gameObject.tag == "Player") {
			playerInside = true;
		}
	}
	
	public virtual void OnTriggerExit(Collider other) {
		if (other.gameObject.tag == "Player") {
			playerInside = false;
		}
	}
	
	public virtual void OnPlayerDeath() {
		if (playerInside) {
			areaDeathCount = areaDeathCount + 1;
			// With the default of 5, the fifth death inside the area shows the text; the count
			// never resets.
			if (areaDeathCount >= deathsBeforeAdvice) {
				adviceText.renderer.enabled = true;
			}
		}
	}
	
	public virtual void Main() {
	}
}
