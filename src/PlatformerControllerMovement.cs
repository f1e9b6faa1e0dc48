using UnityEngine;

[System.Serializable]
public class PlatformerControllerMovement {
	// The speed when walking
	public float walkSpeed = 6.0f;
	// Added to speed each frame until walkSpeed is reached
	public float horizontalAcceleration = 0.5f;
	public float rotationSmoothing = 10.0f;
	
	// The gravity for the character
	public float gravity = 20.0f;
	public float maxFallSpeed = 20.0f;
	// Taken off a rising speed per second while Jump is released
	public float antiJump = 200.0f;
	
	[System.NonSerialized]
	public CollisionFlags collisionFlags;
	[System.NonSerialized]
	public Vector3 velocity;
	[System.NonSerialized]
	public Vector3 inAirVelocity = Vector3.zero;
	[System.NonSerialized]
	public float hangTime = 0.0f;
	[System.NonSerialized]
	public Vector3 direction = Vector3.zero;
	[System.NonSerialized]
	public float speed = 0.0f;
	[System.NonSerialized]
	public float verticalSpeed = 0.0f;
	[System.NonSerialized]
	public bool isMoving = false;
}
