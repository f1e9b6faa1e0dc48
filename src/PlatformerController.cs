/*
 * Moves a CharacterController-driven character through a side-scrolling level, handles deaths and
 * respawns, and rescales the whole level around it. Each Update runs UpdateScaler,
 * UpdateSmoothedMovementDirection, ApplyGravity and ApplyJumping, which fill the shared movement
 * and jump objects. A single controller.Move call then applies the combined velocity, after which
 * landing and animation are handled. Scaling multiplies the levels object's scale, gives the
 * player the inverse scale and broadcasts OnScale. Death hides the model, broadcasts
 * OnPlayerDeath, waits deathCooldown and calls Spawn, which returns the character to an anchored
 * spawn point.
 */
using UnityEngine;
using System.Collections;

/*
The platformer controller is responsible of moving a platformer game style character, detecting
walls, ceilings, the ground, handling events like jumping, being hurt, etc.
*/

[System.Serializable]
[AddComponentMenu("2D Platformer/Platformer Controller")]
[RequireComponent(typeof(CharacterController))]
public class PlatformerController : MonoBehaviour {
	
	[System.NonSerialized]
	public bool canControl = true;
	
	[System.NonSerialized]
	public Transform spawnPoint;
	public bool useLevelStartSpawnPoint = false;
	public Transform levelStartSpawnPoint;
	public Transform cameraTransform;
	
	public Transform footSmoke;

	public GameObject levels;
	
	[System.NonSerialized]
	public bool isDead = false;
	
	/// <summary>
	/// Spawn sets this and the next Update clears it, so deaths are ignored until the first Update
	/// after a respawn.
	/// </summary>
	public bool invincible = false;
	public bool scaleLock = false;
	
	/// <summary>
	/// Seconds OnDeath waits with the model hidden before calling Spawn.
	/// </summary>
	public float deathCooldown;
	
	public Transform animationTransform;
	
	[System.NonSerialized]
	public GameObject model;
	
	[System.NonSerialized]
	public object idleModel = null;
	[System.NonSerialized]
	public object runningModel = null;
	
	[System.NonSerialized]
	public int timesDied = 0;
	public TextMesh timesDiedText;
	public TextMesh timeSpentText;
	
	public AudioSource jumpAudioSource;
	public AudioSource landAudioSource;
	public AudioSource deathAudioSource;
	public AudioSource runAudioSource;
	
	public float scaleBigRate;
	public float scaleSmallRate;
	public float worldScaleMax = 400;
	public float worldScaleMin = 0.0003f;
	
	[System.NonSerialized]
	public GameObject firstSpawnPoint;
	public GameObject justAPointPrefab;
	
	public PlatformerControllerMovement movement;
	public PlatformerControllerJumping jump;

	private CharacterController controller;			
	
	private Transform activePlatform;
	private Vector3 activeLocalPlatformPoint;
	private Vector3 activeGlobalPlatformPoint;
	private Vector3 lastPlatformVelocity;

	// need to reference these directly rather than using the enum so we
	// don't need to keep both files in memory
	public string currentAnimation;
	
	public void ForceJump(float speed) {
		// Skips ApplyJumping's checks and sets the vertical speed directly. forceJumpLastJump
		// stops ApplyGravity from cutting the jump when the button is released, and landing clears
		// it.
		jump.lastButtonTime = Time.time;
		movement.verticalSpeed = speed;
		jump.forceJumpLastJump = true;
		jump.jumping = true;
	}
	
	public void Awake()
	{			
		// Order matters here: Spawn below needs model, controller and spawnPoint already set.
		model = animationTransform.gameObject;
		
		movement.direction = transform.TransformDirection(Vector3.forward);
		controller = (CharacterController)GetComponent(typeof(CharacterController));
		
		if(useLevelStartSpawnPoint) {
			SetSpawnPoint(levelStartSpawnPoint.position);
			Vector3 position = spawnPoint.position;
			// The camera takes the spawn point's x and y but keeps its own depth.
			cameraTransform.position = new Vector3(position.x, position.y, cameraTransform.position.z);
		} else
			SetSpawnPoint(transform.position);
		Spawn();
		
		// Set the Attributes later on because the way I instantiate from the prefab isn't inline with how
		// Unity wants it
		firstSpawnPoint = (GameObject)GameObject.Instantiate(justAPointPrefab);
		firstSpawnPoint.transform.parent = levels.transform;
		firstSpawnPoint.transform.position = transform.position;
	}
	
	public void Spawn() {
		SetRenderEnabled(true);
		isDead = false;
		controller.isTrigger = true;
		invincible = true;
		movement.verticalSpeed = 0.0f;
		movement.speed = 0.0f;
		model.animation.Play("dude idle");
		Debug.Log ("spawn: moving to spawnPoint " + spawnPoint.position);
		transform.position = spawnPoint.position;
		Debug.Log ("spawn: new position is " + transform.position);
		
	}
	
	public void SetSpawnPoint(Vector3 vector) {
		// Needs an AnchoredPointMaker component on this same object.
		spawnPoint = ((AnchoredPointMaker)gameObject.GetComponent("AnchoredPointMaker")).MakeAnchoredPoint(vector).transform;
	}
	
	public void SetRenderEnabled(bool makeEnabled) {	
		foreach(Renderer renderer in model.transform.GetComponentsInChildren(typeof(Renderer))) {
			renderer.enabled = makeEnabled;
		}
	}
	
	public void OnTriggerStay(Collider other) 
	{
		// OnTriggerStay repeats every physics step while in contact, so OnDeath can start many
		// times. The isDead check turns each start after the first into a no-op.
		if(other.gameObject.tag == "Enemy")
			StartCoroutine(OnDeath());
	}
	
	public IEnumerator OnDeath() {
		// Does nothing while already dead or between Spawn and the next Update.
		if(!isDead && !invincible) {
			SetRenderEnabled(false);
			isDead = true;
			controller.isTrigger = true;
			timesDied ++;
			
			
			// Needs a scene object named "death splash" with a particle emitter.
			GameObject.Find("death splash").particleEmitter.Emit();
			runAudioSource.Stop();
			deathAudioSource.Play();
			
			
			levels.BroadcastMessage("OnPlayerDeath");
			
			// isDead stays true through the wait, so Update skips all input and movement.
			yield return new WaitForSeconds(deathCooldown);
			
			Spawn();
		}
		yield return null;
	}
	
	public void OnPlayerDeath() {
		print("player death message received in player");
	}
	
	public void UpdateSmoothedMovementDirection ()
	{
		float h = Input.GetAxisRaw ("Horizontal");
		
		if(!canControl) h = 0;
	
		// Below 90 percent of walkSpeed, speed grows by horizontalAcceleration each frame, without
		// deltaTime; after that it is set to |h| times walkSpeed. With walkSpeed 10 and
		// acceleration 2, speeds run 2, 4, 6, 8, 10. With no input, speed drops by the same step
		// until it is at most 1, then becomes 0.
		movement.isMoving = Mathf.Abs (h) > 0.1f;
		
		if(movement.isMoving && movement.speed < movement.walkSpeed * 0.9f) {
			movement.direction = new Vector3(h,0,0);
			movement.speed += movement.horizontalAcceleration;
		} else if(movement.isMoving) {
			movement.direction = new Vector3(h,0,0);
			movement.speed = Mathf.Abs(h) * movement.walkSpeed;
		} else {
			if(movement.speed > 1) movement.speed -= movement.horizontalAcceleration;
			else movement.speed = 0;
		}
	}
	
	public void FixedUpdate () {
		// Keeps the character at the depth of the first spawn point, which follows the levels as
		// they scale.
		float z = firstSpawnPoint.transform.position.z;
		
		Vector3 tempVector = this.transform.position;
		tempVector.z = z;
		this.transform.position = tempVector;
	}
	
	public void ApplyJumping () {
		// Prevent jumping too fast after each other
		if(jump.lastTime + jump.repeatTime > Time.time)
			return;
	
		// A press within jump.timeout seconds before landing still counts. DidJump then clears
		// lastButtonTime, so one press gives only one jump.
		if(controller.isGrounded && jump.enabled && Time.time < jump.lastButtonTime + jump.timeout && !jump.jumping) {
			movement.verticalSpeed = CalculateJumpVerticalSpeed (jump.height);
            movement.inAirVelocity = lastPlatformVelocity;
			SendMessage("DidJump", SendMessageOptions.DontRequireReceiver);
		}
	}
	
	public void SetIsDead(bool dead) {
		isDead = dead;
	}
	
	public bool GetIsDead() {
		return isDead;
	}
	
	public void OnWin() {
		timesDiedText.text = "Times Died: " + timesDied;
		timeSpentText.text = "Time Spent: " + FormattedUnityTime();
	}
	
	public void ApplyGravity () {
		bool jumpButton = Input.GetButton ("Jump");
			
		// On the ground only one frame of gravity is applied. This keeps the controller pushing
		// into the floor, which it needs in order to report isGrounded.
		if(controller.isGrounded)
			movement.verticalSpeed = -movement.gravity * Time.deltaTime;
		else
			movement.verticalSpeed -= movement.gravity * Time.deltaTime;
			
		// Caps the falling speed at maxFallSpeed.
		movement.verticalSpeed = Mathf.Max (movement.verticalSpeed, -movement.maxFallSpeed);
		
		// Applies only to normal jumps; a forced jump keeps its full height.
		if (Input.GetButtonUp("Jump") && movement.verticalSpeed > 0 && !jump.forceJumpLastJump) {
			// antiJump makes you jump less high if you release the button
			movement.verticalSpeed = Mathf.Max(movement.verticalSpeed - (movement.antiJump * Time.deltaTime), 0);
		}
	}
	
	public float CalculateJumpVerticalSpeed(float targetJumpHeight) {
		// From v squared = 2gh. A height of 2 with gravity 20 needs sqrt(80), about 8.94 units per
		// second.
		return Mathf.Sqrt (2 * targetJumpHeight * movement.gravity);
	}
	
	public void DidJump() {
		jump.jumping = true;
		jump.reachedApex = false;
		jump.lastTime = Time.time;
		jump.lastStartHeight = transform.position.y;
		// Puts the last press far in the past, so ApplyJumping's timeout check fails until the
		// button is pressed again.
		jump.lastButtonTime = -10;
		
		jumpAudioSource.Play();
	}
	
	public void DidLand() {
		landAudioSource.Play();
	}
	
	public void Animate() {
		string oldAnimation = currentAnimation;
		
		if( movement.verticalSpeed > 0.1f || movement.verticalSpeed < 0.1f && !controller.isGrounded )
			currentAnimation = "dude jumping";
		else if( movement.isMoving )
			currentAnimation = "dude running";
		else
			currentAnimation = "dude idle";
		
		model.animation.Play( currentAnimation );
		
		
		// The run sound starts only on the frame running begins, so it is not restarted every
		// frame. It stops on any other animation.
		if(currentAnimation == "dude running" && oldAnimation != "dude running") {
			runAudioSource.Play();
		} else if(currentAnimation != "dude running") {
			runAudioSource.Stop();
		}
	}
	
	public string FormattedUnityTime() {
		// Time.time counts from the start of the game. At 125.7 this gives 2 minutes and 5
		// seconds, padded to "2:05".
		string minutes = "" + (int)(Time.time / 60);
		int seconds = (int)(Time.time % 60);
		string secondsString = "" + seconds;
		
		if(seconds <= 9) secondsString = "0" + seconds;
		
		return minutes + ":" + secondsString;
	}
	
	public void UpdateScaler() {
		float scaleChange = 0f;
		
		float verticalScaleAxis = Input.GetAxisRaw ("Vertical");
		bool scaleChanged = false;
		
		
		// grow
		if(verticalScaleAxis == 1) {
			// check that we won't hit the max level constraint
			if(levels.transform.localScale.x > worldScaleMin && !GrowthWillCollide()) {
				
				levels.transform.localScale = levels.transform.localScale * scaleBigRate;
				scaleChange = scaleBigRate;
				scaleChanged = true;
			}
		
		// shrink
		} else if(verticalScaleAxis == -1) {
		   	// check that we won't hit the min level constraint
			if(levels.transform.localScale.x < worldScaleMax) {
				levels.transform.localScale = levels.transform.localScale * scaleSmallRate;
				scaleChange = scaleSmallRate;
				scaleChanged = true;
              }
		}
		
		if(scaleChanged) {
			// Only the x component is used. A level scale of 0.5 gives the player a scale of (2,
			// 2, 2).
			float inverseScale = 1 / levels.transform.localScale.x;
			this.gameObject.transform.localScale = new Vector3(inverseScale, inverseScale, inverseScale);
			float[] args = new float[2];
			// Receivers get the new level x scale and the multiplier just applied.
			args[0] = levels.transform.localScale.x;
			args[1] = scaleChange;
			// send notification of change in scale...
			levels.gameObject.BroadcastMessage("OnScale", args, SendMessageOptions.DontRequireReceiver);
		}
	}
	
	public bool GrowthWillCollide () {
		// Shrinks the player by 1/scaleBigRate, refreshes collisionFlags, and reports a hit above
		// or at the sides. The scale is restored before returning.
		Vector3 tempScale = this.gameObject.transform.localScale;
		
		this.gameObject.transform.localScale = this.gameObject.transform.localScale * (1 / scaleBigRate);
		ForceCollisionCheck();
		
		int hitWall = (int)controller.collisionFlags & (int)CollisionFlags.CollidedAbove;
		if(hitWall == 0) {
			hitWall = (int)controller.collisionFlags & (int)CollisionFlags.CollidedSides;
		}
		
		this.gameObject.transform.localScale = tempScale;
		
		return hitWall != 0;
	}
	
	public void ForceCollisionCheck() {
		// Each Move recomputes collisionFlags, so the flags read afterwards come from the second,
		// leftward move.
		controller.Move(new Vector3(0.001f, 0, 0));
		controller.Move(new Vector3(-0.001f, 0, 0));
	}
	
	public void Update() {
		if(isDead) return;
		
		// Clearing this here ends the protection Spawn gave.
		invincible = false;
		
		UpdateScaler();
		
		// We allow for holding jump, meaning only set lastButtonTime if it wasn't held before
		if(Input.GetButtonDown("Jump") && canControl)
			jump.lastButtonTime = Time.time;
			
		// The K key kills the character through the same path as an enemy touch.
		if(Input.GetKeyDown("k"))
			StartCoroutine(OnDeath());
	
		// Order matters: input sets direction and speed, then gravity sets vertical speed, then a
		// jump may overwrite it.
		UpdateSmoothedMovementDirection();
		ApplyGravity ();
		ApplyJumping ();
		
		Vector3 lastPosition = transform.position;

		Vector3 movingDirection = (movement.direction * movement.speed);
		
		Vector3 velocity = (movingDirection + new Vector3 (0, movement.verticalSpeed, 0) + movement.inAirVelocity);
		// Speeds are per second, so the sum is scaled to this frame's displacement.
		velocity *= Time.deltaTime;
		
		movement.collisionFlags = controller.Move (velocity);
		
		// Hitting a ceiling while rising drops the upward speed to 0, so the character falls from
		// the next frame on.
		if(IsTouchingCeiling() && movement.verticalSpeed > 0) movement.verticalSpeed = 0;
		
		// Measured from the actual displacement after collisions, not from the requested one.
		// GetVelocity returns it, for example to the camera's look-ahead.
		movement.velocity = (transform.position - lastPosition) / Time.deltaTime;
		
		// Set rotation to the move direction
		if (movement.direction.sqrMagnitude > 0.01f)
			transform.rotation = Quaternion.Slerp (transform.rotation, Quaternion.LookRotation(movement.direction - new Vector3(0.1f, 0, 0)), Time.deltaTime * movement.rotationSmoothing);
		
		// Is the controller grounded?
		if (controller.isGrounded) {
			// Zeroed before the landing recompute below, so that recompute uses only direction and
			// speed.
			movement.inAirVelocity = Vector3.zero;
			if (jump.jumping) {
				jump.jumping = false;
				SendMessage("DidLand", SendMessageOptions.DontRequireReceiver);
				
				jump.forceJumpLastJump = false;
				
				// Recalculate the speed so that the in-air velocity isn't retained (this will effect platformer gameplay feel)
				// Recalculate the direction so that the character can stop even if it is holding the direction button after the jump
				Vector3 moveDirection = movement.direction * movement.speed + movement.inAirVelocity;
				if(moveDirection.sqrMagnitude > 0.01f)
					movement.direction = moveDirection.normalized;
			}

		}
		
		Animate();
	}
	
	public void OnControllerColliderHit (ControllerColliderHit hit) {
		// Only a mostly downward move onto a surface whose normal is mostly up records that
		// collider as activePlatform. Upward hits are ignored.
		if(hit.moveDirection.y > 0.01f)
			return;
		
		if(hit.moveDirection.y < -0.9f)
			if(hit.normal.y > 0.9f)
				activePlatform = hit.collider.transform;
	}
	
	// Character controller methods
	public float GetSpeed () {
		return movement.speed;
	}

	public Vector3 GetVelocity () {
		return movement.velocity;
	}

	public bool IsMoving () {
		return movement.isMoving;
	}
		
	public bool IsJumping () {
		return jump.jumping;
	}
	
	public bool IsTouchingCeiling () {
		// Uses the flags saved from Update's main Move, not the controller's latest ones, which
		// GrowthWillCollide can change.
		return (movement.collisionFlags & CollisionFlags.Above) != 0;
	}

	public Vector3 GetDirection () {
		return movement.direction;
	}
	
	public float GetHangTime () {
		return movement.hangTime;
	}
	
	public void Reset () {
		// Unity calls Reset when the component is added or reset in the editor.
		gameObject.tag = "Player";
	}
	
	public void SetControllable (bool controllable) {
		canControl = controllable;
	}
	
	
		
	// Events from Game Controller
	public void OnEndGame () {
		// Reusing isDead stops Update, and with it Animate, so the run sound has to be stopped
		// here.
		isDead = true;
		runAudioSource.Stop();
	}
}
