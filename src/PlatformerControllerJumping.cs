using UnityEngine;

[System.Serializable]
public class PlatformerControllerJumping {
	// Can the character jump?
	public bool enabled = true;
	// How high do we jump when pressing jump and letting go immediately
	public float height = 1.0f;
	// A press this long before landing still jumps
	public float timeout = 0.15f;
	// Time between two jumps
	public float repeatTime = 0.05f;
	
	[System.NonSerialized]
	public bool jumping = false;
	[System.NonSerialized]
	public bool reachedApex = false;
	[System.NonSerialized]
	public bool forceJumpLastJump = false;
	[System.NonSerialized]
	public float lastButtonTime = -10.0f;
	[System.NonSerialized]
	public float lastTime = -1.0f;
	[System.NonSerialized]
	public float lastStartHeight = 0.0f;
}
