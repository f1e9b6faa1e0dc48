/*
 * Moves the camera each frame toward a goal point behind its target, and changes the follow
 * distance when the level is rescaled. GetGoalPosition builds that point from the target's
 * position, an optional CameraTargetAttributes component and the target's velocity, and LateUpdate
 * eases toward it. OnScale multiplies the distance by each scale step and starts a frame counter
 * that Update advances. Once the counter passes scalingCounterMax, the distance locks to
 * idealDistance. The lock ends on an Update that saw no OnScale since the previous Update.
 */
using UnityEngine;

[System.Serializable]
public class CameraScrolling : MonoBehaviour {
	public Transform target;
	/// <summary>
	/// Depth from the target to the camera along z. GetGoalPosition places the camera at the
	/// target's z minus distance times distanceModifier.
	/// </summary>
	private float distance = 15.0f;
	public bool debugMode = false;
	[System.NonSerialized]
	public int scalingCounter = -1;
	public bool distanceScaleLock;
	/// <summary>
	/// Captured in Awake. Update puts distance back to this value while the lock holds and when it
	/// ends.
	/// </summary>
	public float idealDistance;
	public bool scalingThisUpdate = false;
	public bool targetInactive = false;
	public int scalingCounterMax = 10;
	public float distanceCatchUpLag = 0.9f;
	/// <summary>
	/// Multiplied by Time.deltaTime to give the share of the remaining gap LateUpdate closes. At 4
	/// with 0.02 s frames that is 8 percent per frame.
	/// </summary>
	public float springiness = 4.0f;
	public float heightOffset = 0.0f;
	private LevelAttributes levelAttributes;
	private Rect levelBounds;
	private bool targetLock = false;
	/// <summary>
	/// The current target's own rigidbody interpolation mode, kept so SetTarget can restore it when
	/// the target changes.
	/// </summary>
	private RigidbodyInterpolation savedInterpolationSetting = RigidbodyInterpolation.None;
	[System.NonSerialized]
	public bool isLocked = false;
	
	public void SetLocked(bool locked) {
		isLocked = locked;
	}
	
    public void Awake() {
		// target must already be assigned here. With the camera at z = -15 and the target at z =
		// 0, the difference is -15, so distance becomes 15 and the first goal keeps the current
		// depth.
		float cameraToTargetZDistance = transform.position.z - target.transform.position.z;
        // set the distance target so that the camera is looking at exactly where it is currently
        distance = -cameraToTargetZDistance;
		idealDistance = distance;
    }
	
    public void SetTarget(Transform newTarget, bool snap){
		// Give the outgoing target's rigidbody back the mode saved when it became the target,
		// before switching.
		if(target) {
			var oldRigidBody = (Rigidbody)target.GetComponent(typeof(Rigidbody));
			if (oldRigidBody) oldRigidBody.interpolation = savedInterpolationSetting;
		}
		
		target = newTarget;
		if(target) {
			var rigidBody = (Rigidbody)target.GetComponent(typeof(Rigidbody));
			if (rigidBody) {
				savedInterpolationSetting = rigidBody.interpolation;
				// Interpolation makes the rigidbody's transform move smoothly between physics
				// steps, and that transform is what the camera reads each frame.
				rigidBody.interpolation = RigidbodyInterpolation.Interpolate;
			}
		}
		// With snap the camera jumps straight to the goal instead of easing there over later
		// LateUpdate calls.
		if (snap) setTransformPosition(GetGoalPosition());
	}
	
	public void SetTarget(Transform newTarget) {
		SetTarget(newTarget, false);
	}

    public Transform GetTarget() {
		return target;
	}

    public void LateUpdate() {
		if(targetInactive) return;
		if(	isLocked ) return;
		
		Vector3 goalPosition = GetGoalPosition();
		
		// If deltaTime * springiness reaches 1 on a long frame, Lerp clamps it and the camera
		// lands exactly on the goal.
		setTransformPosition(Vector3.Lerp(transform.position, goalPosition, Time.deltaTime * springiness));
    }
	
	public Vector3 GetGoalPosition() {
		// With no target the goal is the current position, so LateUpdate leaves the camera still.
		if (!target) return transform.position;
	
		
		float distanceModifier = 1.0f;
		float velocityLookAhead = 0.0f;
		Vector2 maxLookAhead = new Vector2(0, 0);
		
		var targetAttributes = (CameraTargetAttributes)target.GetComponent(typeof(CameraTargetAttributes));
		if(targetAttributes) {
			// heightOffset is a field, so a target without CameraTargetAttributes keeps the last
			// value read. The other three values reset on each call.
			heightOffset = targetAttributes.heightOffset;
			distanceModifier = targetAttributes.distanceModifier;
			velocityLookAhead = targetAttributes.velocityLookAhead;
			maxLookAhead = targetAttributes.maxLookAhead;
		}
		
		Vector3 position = target.position + new Vector3(0, heightOffset, -distance * distanceModifier);
		
		Vector3 velocity = Vector3.zero;
		var targetRigidBody = (Rigidbody)target.GetComponent(typeof(Rigidbody));
		if(targetRigidBody) velocity = targetRigidBody.velocity;
		
		var targetPlatformerController = (PlatformerController)target.GetComponent(typeof(PlatformerController));
		// A PlatformerController's measured velocity replaces the rigidbody's when both are
		// present.
		if(targetPlatformerController) velocity = targetPlatformerController.GetVelocity();
		
		// Without attributes velocityLookAhead is 0, so there is no look-ahead. With the defaults
		// 0.15 and (3, 3), a velocity of (30, 5, 0) gives (4.5, 0.75), clamped to (3, 0.75).
		Vector3 cameraLookAheadVelocity = velocity * velocityLookAhead;
		
		cameraLookAheadVelocity.x = Mathf.Clamp(cameraLookAheadVelocity.x, -maxLookAhead.x, maxLookAhead.x);
		cameraLookAheadVelocity.y = Mathf.Clamp(cameraLookAheadVelocity.y, -maxLookAhead.y, maxLookAhead.y);
		// Look-ahead never changes the camera's depth.
		cameraLookAheadVelocity.z = 0;
		
		position += cameraLookAheadVelocity;
		
		// The camera is placed at the goal only to project the target into viewport space from
		// there. It is put back, so the call leaves the camera where it was.
		Vector3 currentPosition = transform.position;
		setTransformPosition(position);
		Vector3 withOffsetPosition = camera.WorldToViewportPoint(target.position);
		setTransformPosition(currentPosition);
		
		return position;
	}
	
	private void setTransformPosition(Vector3 newPosition) {
		// In debugMode only x and y follow. The camera keeps its current depth, so distance
		// changes have no visible effect.
		if(debugMode)
			transform.position = new Vector3(newPosition.x, newPosition.y, transform.position.z);
		else
        	transform.position = newPosition;
	}
	
	public void Update () {
		if(targetInactive) return;
		
		// Keep track of distance
		
		if(scalingCounter >= 0) {
			
			scalingCounter++;
			
			// With the default of 10, a counter started at 0 passes 10 on the eleventh Update and
			// sets the lock.
			if(scalingCounter > scalingCounterMax) {
				// Lock the distance
				distanceScaleLock = true;
				scalingCounter = -1;
			}
		}
		
		
		// Ending the lock restores idealDistance, so the zoom built up by scaling is discarded
		// once scale messages stop.
		if(distanceScaleLock && !scalingThisUpdate) {
			distanceScaleLock = false;
			distance = idealDistance;
		}
		
		if(distanceScaleLock && idealDistance != distance) {
			distance = idealDistance;
		}
		
		scalingThisUpdate = false;
	}
	
	public void OnScale(float[] args) {
		// Index 1 is the multiplier just applied to the level scale, as broadcast by
		// PlatformerController.UpdateScaler. Index 0, the new scale, is not used here.
		float scaleChange = args[1];
		
		scalingThisUpdate = true;
		// For example, distance 15 with a multiplier of 1.1 becomes 16.5.
		if(!distanceScaleLock) distance *= scaleChange;
		KeepTrackOfScaling();
	}
	
	public void KeepTrackOfScaling() {
		if(scalingCounter < 0) scalingCounter = 0;
	}
	
	public void OnEndGame () {
		// Makes Update and LateUpdate return at once for the rest of the game.
		targetInactive = true;
	}
}
