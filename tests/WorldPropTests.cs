/*
 * The results lean on the physics rules: non-kinematic bodies move by velocity times deltaTime
 * each step, and enter messages go only to pairs that were not touching a step earlier.
 */
using UnityEngine;
using Xunit;
using static Program;

/// <summary>
/// Props, space cubes, music, the ending and the loggers, played on the physics.
/// </summary>
public class WorldPropTests
{
	[Fact]
	public void FliesBounceOffWallsAndBodiesKeepTheirAwakeVelocity()
	{
		World.Clear();
		GameObject fly = Box("fly", null, 0, 0, 1, 1, false);
		fly.Add<Rigidbody>();
		fly.Add<FlyBounce>().xVel = 5;
		// Fly and wall overlap on x once their centres are less than 1 apart, and the fly moves 5
		// * 0.02 = 0.1 a frame, so it can get at most 0.1 past x 1 before bouncing.
		Box("wall", null, 2, 0, 1, 4, false);
		GameObject rock = Make("rock", null, 0, -10);
		rock.Add<Rigidbody>();
		rock.Add<VelocityOnAwake>().velocity = new Vector3(0, -1, 0);
		World.Run(20);
		Assert.Equal(-5, fly.rigidbody.velocity.x);
		Assert.InRange(fly.transform.position.x, 0, 1.1f);
		// VelocityOnAwake sets -1, and 20 frames of 0.02 s move the rock 0.4 down from -10.
		Assert.Equal(-10.4f, rock.transform.position.y, 4);
	}

	[Fact]
	public void RunningPushesACrateAndAWarpMovesThePlayer()
	{
		PlatformerController player = World.Game();
		GameObject crate = Box("crate", World.Level, 1.5f, 0.5f, 1, 1, false);
		crate.Add<Rigidbody>();
		World.Run(15, "right");
		// The crate starts 1.5 to the player's right; running into it must give it speed and carry
		// it past 1.6.
		Assert.True(crate.rigidbody.velocity.x > 0 && crate.transform.position.x > 1.6f);

		GameObject warp = Make("warp", player.levels, 50, 30);
		GameObject zone = Box("warp zone", player.levels, 100, 20, 2, 2, true);
		zone.Add<TeleportVertically>().warpPoint = warp.transform;
		World.Visit(zone);
		Assert.Equal(50, player.transform.position.x, 0);
		// The player ends at the warp point's x and within 0.1 below its y.
		Assert.InRange(player.transform.position.y, 29.9f, 30);
	}

	[Fact]
	public void SpaceCubesRiseAreCarriedDownAndDestroyedAndTheHugeCubeWakes()
	{
		PlatformerController player = World.Game();
		GameObject cube = Box("space cube", player.levels, 100, 0, 1, 1, false);
		cube.tag = "Light Space Cube";
		cube.Add<Rigidbody>();
		// Tagged and pushed up by upForceConstant, it rises above its start within 5 frames before
		// the transporter takes it down to the killer.
		cube.Add<LightSpaceCubeScript>().upForceConstant = 500;
		Box("transporter", player.levels, 100, 3, 2, 1, true).Add<LightSpaceCubeTransporterScript>();
		Box("space cube killer", player.levels, 100, -120, 4, 4, true).Add<KillSpaceCubeTrigger>();
		// Sits inside the killer but differs from the first cube in name and tag and survives it;
		// it serves as the waker's spaceCubes instead.
		GameObject renamed = Box("other cube", player.levels, 100, -120, 1, 1, false);
		renamed.Add<Rigidbody>();
		GameObject huge = Make("huge cube", player.levels, 0, 50);
		huge.Add<Rigidbody>();
		WakeHugeBadBgCubeScript waker = Box("wake zone", player.levels, 110, 20, 2, 2, true).Add<WakeHugeBadBgCubeScript>();
		waker.hugeBgCube = huge;
		waker.spaceCubes = renamed;
		waker.initialYVelocity = 3;
		waker.timeBeforeBgDestroyed = 0.5f;

		World.Run(5);
		Assert.True(cube.transform.position.y > 0.5f);
		World.Run(15);
		Assert.False(cube);
		Assert.True(renamed);
		World.Visit(waker.gameObject);
		Assert.Equal(3, huge.rigidbody.velocity.y);
		// 30 frames are 0.6 s, past the 0.5 s delay, so both are destroyed.
		World.Run(30);
		Assert.False(huge || renamed);
	}

	[Fact]
	public void CreepyMusicStartsOnceAndFadesOutAtTheStop()
	{
		PlatformerController player = World.Game();
		AudioSource music = Make("creepy music", player.levels).Add<AudioSource>();
		music.volume = 0.8f;
		GameObject start = Box("music start", player.levels, 100, 20, 2, 2, true), stop = Box("music stop", player.levels, 110, 20, 2, 2, true);
		start.Add<CreepyMusicStarterScript>().creepyMusicSource = music;
		CreepyMusicStarterScript stopper = stop.Add<CreepyMusicStarterScript>();
		stopper.creepyMusicSource = music;
		stopper.stopMusicOnEnter = true;
		stopper.fadeRate = 0.1f;
		Host.Step();

		World.Visit(start);
		Assert.True(music.isPlaying);
		music.volume = 0.5f;
		World.Visit(stop);
		// Entering the start trigger again while the fade runs does not restore the volume.
		World.Visit(start);
		Assert.True(music.volume < 0.5f);
		World.Run(10);
		Assert.False(music.isPlaying);
		// A step at the spawn clears the trigger pair, so the next Visit is a fresh enter that
		// resets the volume to 0.8.
		World.Teleport(0, 0.5f);
		Host.Step();
		World.Visit(start);
		Assert.Equal(0.8f, music.volume);
	}

	[Fact]
	public void TheEndingShowsTheScoreThenTheCameraDriftsAndTheGameFadesToTheSplash()
	{
		PlatformerController player = World.Game();
		Box("crate", World.Level, 58, -9.5f, 1, 1, false).Add<Rigidbody>();
		// One death before the ending, so the score reads Times Died: 1.
		Host.Step("k");
		World.Run(60);
		GameObject cam = GameObject.Find("camera");
		CameraScrolling scrolling = cam.GetComponent<CameraScrolling>();
		AudioSource music = cam.audio;
		World.Teleport(38, 0.5f);
		// Runs right for up to 200 frames until the camera locks at the ending.
		for (int i = 0; i < 200 && !scrolling.isLocked; i++) Host.Step("right");
		Assert.True(scrolling.isLocked);
		World.Run(55);
		Assert.Equal("Times Died: 1", player.timesDiedText.text);
		Assert.Matches(@"^Time Spent: \d+:\d\d$", player.timeSpentText.text);
		Assert.True(player.isDead && scrolling.targetInactive && music.isPlaying);

		Vector3 stopped = player.transform.position, camAt = cam.transform.position;
		World.Run(40);
		// The player stays frozen while the camera keeps moving.
		Assert.Equal(stopped, player.transform.position);
		Assert.NotEqual(camAt, cam.transform.position);
		for (int i = 0; i < 200 && Application.loadedLevelName != "splash"; i++) Host.Step();
		Assert.Equal("splash", Application.loadedLevelName);
		Assert.False(music.isPlaying);
		World.Run(60);
	}

	[Fact]
	public void MovingPlatformsLogWhatTouchesThem()
	{
		World.Clear();
		Box("platform", null, 0, 0, 2, 1, false).Add<MovingPlatform>();
		Box("logger", null, 0, 5, 2, 1, true).Add<MovingPlatformTriggerLogger>();
		GameObject rider = Box("rider", null, 0, 7, 1, 1, false);
		rider.tag = "Moving Platform";
		// Falling at 20 a second, 0.4 a frame, the rider passes through the logger trigger and
		// comes down onto the platform.
		rider.Add<Rigidbody>().velocity = new Vector3(0, -20, 0);
		string log = World.Output(() => World.Run(20));
		Assert.Contains("hmm collision with rider", log);
		Assert.Contains("wow. got thsi far", log);
		Assert.Contains("coll", log);
	}
}
