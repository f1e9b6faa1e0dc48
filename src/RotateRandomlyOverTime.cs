/*
 * Spins the object at a fixed random rate picked once in Awake: each axis gets a speed in degrees
 * per second drawn from -range to range. Update applies it, scaled by frame time, through the
 * cached transform.
 */
using UnityEngine;
[System.Serializable]
public class RotateRandomlyOverTime : MonoBehaviour {
	public float range;
	public float somenumber;
	public float someothernumber;
	[System.NonSerialized]
	public float RandomSpinX;
	[System.NonSerialized]
	public float RandomSpinY;
	[System.NonSerialized]
	public float RandomSpinZ;
	[System.NonSerialized]
	public Transform thisTransform;
	
	public virtual void Awake() {
		RandomSpinX = Random.Range(-range, range);
		RandomSpinY = Random.Range(-range, range);
		RandomSpinZ = Random.Range(-range, range);
		thisTransform = transform;
	}
	
	public virtual void Update() {
		thisTransform.Rotate(new Vector3(RandomSpinX, RandomSpinY, RandomSpinZ) * Time.deltaTime);
	}
	
	public virtual void Main() {
	}
}
