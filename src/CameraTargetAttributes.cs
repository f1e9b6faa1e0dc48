/*
 * Per-target camera settings that CameraScrolling.GetGoalPosition reads from the followed object.
 */
using UnityEngine;

[System.Serializable]
public class CameraTargetAttributes : MonoBehaviour {
	public float heightOffset = 0.0f;
	public float distanceModifier = 1.0f;
	public float velocityLookAhead = 0.15f;
	public Vector2 maxLookAhead = new Vector2(3f, 3f);
}
