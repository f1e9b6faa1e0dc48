/*
 * Either starts or fades out a music source when the Player enters, depending on stopMusicOnEnter.
 * Awake records the starting volume so that a restart after a fade plays at that level again.
 */
using UnityEngine;
[System.Serializable]
public class CreepyMusicStarterScript : MonoBehaviour {
	public AudioSource creepyMusicSource;
	public bool stopMusicOnEnter;
	public float fadeRate;
	[System.NonSerialized]
	public bool isFadingOut;
	[System.NonSerialized]
	public float initialVolume;
	
	public CreepyMusicStarterScript() {
		isFadingOut = false;
	}
	
	public virtual void Awake() {
		initialVolume = creepyMusicSource.volume;
	}
	
	public virtual void OnTriggerEnter(Collider other) {
		if (other.gameObject.tag == "Player") {
			if (stopMusicOnEnter) {
				isFadingOut = true;
			} else {
				if (!creepyMusicSource.isPlaying) {
					creepyMusicSource.volume = initialVolume;
					creepyMusicSource.Play();
				}
			}
		}
	}
	
	public virtual void Update() {
		if (isFadingOut) {
			// fadeRate is subtracted once per frame, not scaled by time; for example, from 1.0 at
			// 0.2 the source stops on the fifth frame.
			creepyMusicSource.volume -= fadeRate;
			if (creepyMusicSource.volume < 0.1f) {
				isFadingOut = false;
				creepyMusicSource.Stop();
			}
		}
	}
	
	public virtual void Main() {
	}
}
