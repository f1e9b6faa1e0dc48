/*
 * Makes the trigger's position the Player's respawn point on every entry, and on the first entry
 * only lights the sibling checkpoint-trigger-box glow and plays a sound.
 */
using UnityEngine;
[System.Serializable]
public class CheckpointTrigger : MonoBehaviour {
	public int activatedEmitterSize;
	public float activatedEmitterUpwardVelocity;
	[System.NonSerialized]
	public bool activated;
	
	public CheckpointTrigger() {
		activatedEmitterSize = 1;
		activatedEmitterUpwardVelocity = 1.5f;
		activated = false;
	}
	
	public virtual void OnTriggerEnter(Collider other) {
		if (other.gameObject.tag == "Player") {
			other.GetComponent<PlatformerController>().SetSpawnPoint(transform.position);
			// activated stays true afterward, so re-entering updates the spawn point without
			// repeating the effects.
			if (!activated) {
				Transform checkpointParent = transform.parent;
				Transform particleHolder = checkpointParent.Find("checkpoint-trigger-box");
				
				particleHolder.gameObject.GetComponent<RotateCheckpointGlow>().SetActive(true);
				
				audio.Play();
				activated = true;
			}
		}
	}
	
	public virtual void Main() {
	}
}
