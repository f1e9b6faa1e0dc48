/*
 * Builds the game's two scenes in code and plays them from standard input, one frame per line with
 * that line's words as the keys held, printing the time and scene name after each frame, plus the
 * player's state while "white cubes" is loaded. AddScene order sets the build indices, so
 * LoadLevel(0) asks for "splash". The load only happens at the end of a Step, so the first input
 * line already prints "0.02 splash", and the splash scripts wake on the second line.
 */
using System;
using UnityEngine;

/// <summary>
/// The start: builds the scenes in code, in the host's place, and plays them one frame per line of
/// standard input, with that line's keys held.
/// </summary>
public static class Program
{
	static PlatformerController player;

	public static void Main()
	{
		Host.AddScene("splash", Splash);
		Host.AddScene("white cubes", WhiteCubes);
		Application.LoadLevel(0);
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			// An empty line still runs a frame with no keys held. Input compares each frame with
			// the one before, so a key counts as pressed down only on the first of several
			// consecutive lines that name it.
			Host.Step(line.Split(' ', StringSplitOptions.RemoveEmptyEntries));
			string shown = $"{Time.time:F2} {Application.loadedLevelName}";
			// player is false before WhiteCubes has run and once its object is destroyed, so the
			// extra fields are read only from a live controller.
			if (Application.loadedLevelName == "white cubes" && player)
				shown += $" player {player.transform.position} scale {player.levels.transform.localScale.x:F3} {player.currentAnimation} died {player.timesDied}";
			Console.WriteLine(shown);
		}
	}

	public static void Splash()
	{
		Make("splash screen").Add<SplashScreenScript>();
	}

	public static GameObject Make(string name, GameObject parent = null, float x = 0, float y = 0, float z = 0, float width = 1, float height = 1, float depth = 1)
	{
		GameObject obj = new GameObject(name);
		// Parenting comes first because the parent setter preserves world position and scale. The
		// next two lines then set values in the parent's space; set afterwards, the setter would
		// rewrite them.
		obj.transform.parent = parent ? parent.transform : null;
		obj.transform.localPosition = new Vector3(x, y, z);
		obj.transform.localScale = new Vector3(width, height, depth);
		return obj;
	}

	public static T Add<T>(this GameObject obj) where T : Component => (T)obj.AddComponent(typeof(T));

	/// <summary>
	/// A box collider, 4 deep.
	/// </summary>
	public static GameObject Box(string name, GameObject parent, float x, float y, float width, float height, bool isTrigger)
	{
		GameObject box = Make(name, parent, x, y, 0, width, height, 4);
		Add<Collider>(box).isTrigger = isTrigger;
		return box;
	}

	/// <summary>
	/// The game: the player starts at x 0 on a floor that runs to x 40 and passes the checkpoint at
	/// 10; the boost pad in the pit at 18 to 22 throws it out, it jumps the enemy at 30, and falls
	/// off the end onto the ending's floor below.
	/// </summary>
	public static void WhiteCubes()
	{
		GameObject point = Make("point");
		GameObject levels = Make("levels");
		GameObject level = Make("level one", levels);

		GameObject playerObject = Make("player", levels, 0, 1, 0);
		playerObject.tag = "Player";
		GameObject model = Make("model", playerObject);
		Add<Animation>(model);
		Add<Renderer>(model);
		AnchoredPointMaker pointMaker = Add<AnchoredPointMaker>(playerObject);
		pointMaker.justAPointPrefab = point;
		pointMaker.levelRoot = levels;
		player = Add<PlatformerController>(playerObject);
		Add<PlatformerPushBodies>(playerObject);
		Add<CameraTargetAttributes>(playerObject);
		player.levels = levels;
		player.justAPointPrefab = point;
		player.animationTransform = model.transform;
		player.deathCooldown = 1;
		player.scaleBigRate = 0.98f;
		player.scaleSmallRate = 1.02f;
		// These are four separate sources, one per field. The audio shortcut on this object
		// returns only the first, the jump source.
		player.jumpAudioSource = Add<AudioSource>(playerObject);
		player.landAudioSource = Add<AudioSource>(playerObject);
		player.deathAudioSource = Add<AudioSource>(playerObject);
		player.runAudioSource = Add<AudioSource>(playerObject);

		GameObject cam = Make("camera", levels, 0, 1, -15);
		player.cameraTransform = cam.transform;
		Add<Camera>(cam);
		Add<CameraScrolling>(cam).target = playerObject.transform;
		EndGameCameraMove endMove = Add<EndGameCameraMove>(cam);
		endMove.world = levels.transform;
		endMove.musicSource = Add<AudioSource>(cam);
		endMove.transToLevelName = "splash";
		endMove.transTime = 1;
		endMove.waitTimeTillMove = 0.5f;
		endMove.waitTimeTillFade = 1;
		endMove.xVel = 0.05f;
		endMove.yVel = 0.02f;
		endMove.rotateAmount = new Vector3(0, 0, 0.2f);
		endMove.fadeRate = 0.02f;
		Add<TestScript>(cam);
		Add<ReloadLevelOnRPress>(cam);

		// The floor spans x -5 to 18 with its top at y 0, the pit floor 18 to 22 with its top at
		// -2, and the far floor 22 to 40 with its top at 0, leaving a pit 2 deep.
		Box("floor", level, 6.5f, -1.5f, 23, 3, false);
		Box("pit floor", level, 20, -2.5f, 4, 1, false);
		Box("far floor", level, 31, -1.5f, 18, 3, false);

		GameObject checkpoint = Make("checkpoint", level, 10, 0, 0);
		GameObject checkpointTrigger = Box("checkpoint-trigger", checkpoint, 0, 1, 1, 2, true);
		Add<CheckpointTrigger>(checkpointTrigger);
		Add<AudioSource>(checkpointTrigger);
		RotateCheckpointGlow glow = Add<RotateCheckpointGlow>(Make("checkpoint-trigger-box", checkpoint, 0, 1, 0));
		glow.unActivatedSpeed = 30;
		glow.activatedSpeed = 180;

		// The pad spans y -2 to -0.5, so it fills the pit from the pit floor up to half a unit
		// below the floor tops.
		GameObject boostPad = Box("boost pad", level, 20, -1.25f, 4, 1.5f, true);
		Add<BoostPadScript>(boostPad).boostSpeed = 10;
		Add<AudioSource>(boostPad);
		Add<ParticleEmitter>(Make("splash", boostPad));

		Box("enemy", level, 30, 0.2f, 0.5f, 0.4f, true).tag = "Enemy";
		Add<ParticleEmitter>(Make("death splash", level, 0, -20, 0));

		// The end floor starts at x 40, where the far floor ends, with its top 10 lower at y -10;
		// the end game trigger lies in a 0.2-thick sheet on that top.
		Box("end floor", level, 50, -10.5f, 20, 1, false);
		Add<EndGameEvent>(Box("end game", level, 50, -10, 20, 0.2f, true)).playerCamera = cam;
		GameObject ending = Box("ending", level, 0, -6, 10, 2, true);
		Add<EndingTriggerScript>(ending).cam = cam.transform;
		// Local y 0.5 is scaled by the ending box's height of 2. This text therefore sits at world
		// y -5 and the next at -7, the box's top and bottom edges.
		player.timesDiedText = Add<TextMesh>(Make("times died", ending, 0, 0.5f, 0));
		player.timeSpentText = Add<TextMesh>(Make("time spent", ending, 0, -0.5f, 0));
	}
}
