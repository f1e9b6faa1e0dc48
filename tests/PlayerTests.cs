/*
 * Plays the controller in the game scene: running, one jump per landing, pressing jump early,
 * ceilings, and the up and down keys that scale the level around the player.
 */
using System;
using UnityEngine;
using Xunit;
using static Program;

public class PlayerTests
{
	[Fact]
	public void RightRunsAndJumpJumpsOnceUntilLanding()
	{
		PlatformerController player = World.Game();
		Host.Step("right");
		float firstSpeed = player.GetSpeed();
		World.Run(10, "right");
		Assert.True(player.GetSpeed() > firstSpeed && player.transform.position.x > 0.3f);
		Assert.True(player.model.animation.IsPlaying("dude running") && player.runAudioSource.isPlaying);

		World.Run(6, "right", "space");
		Assert.True(player.IsJumping() && player.jumpAudioSource.isPlaying && player.transform.position.y > 0.8f);
		Assert.Equal("dude jumping", player.currentAnimation);
		Assert.False(player.runAudioSource.isPlaying);
		player.jumpAudioSource.Stop();
		// Still airborne, so a new press of space must neither start a second jump nor replay its
		// sound.
		Host.Step("right");
		Host.Step("right", "space");
		Assert.False(player.jumpAudioSource.isPlaying);

		World.Run(40, "right");
		Assert.False(player.IsJumping());
		Assert.True(player.landAudioSource.isPlaying);
		Assert.Equal(0.5f, player.transform.position.y, 3);
		World.Run(20);
		Assert.Equal("dude idle", player.currentAnimation);
	}

	[Fact]
	public void ACeilingStopsARise()
	{
		World.Game();
		Box("ceiling", World.Level, 0, 2, 4, 1, false);
		// The ceiling box's underside is at 1.5, and a player resting at y 0.5 has half a unit
		// above its centre, so the peak stops at 1.
		Assert.Equal(1, World.Top(30, "space"), 2);
	}

	[Fact]
	public void APressJustBeforeLandingJumpsAndReleasingCutsTheRise()
	{
		World.Game();
		// Starting 0.1 above the resting height means space is already held while the player is
		// still falling.
		World.Teleport(0, 0.6f);
		Assert.True(World.Top(30, "space") > 1.2f);
		World.Run(30);
		// A one-frame tap followed by Top with no keys: releasing early must keep the jump below
		// 1.
		Host.Step("space");
		Assert.True(World.Top(30) < 1);
	}

	[Fact]
	public void UpAndDownScaleTheWorldAroundTheCounterScaledPlayer()
	{
		PlatformerController player = World.Game();
		Transform levels = player.levels.transform;
		GameObject fly = Make("fly", player.levels, -3, 5);
		fly.Add<Rigidbody>();
		FlyBounce bounce = fly.Add<FlyBounce>();
		bounce.xVel = 1;
		bounce.worldScaleLimitConstant = 1.39f;
		Renderer wing = Make("wing", fly).Add<Renderer>();
		ParticleEmitter snow = Make("snow", player.levels).Add<ParticleEmitter>();
		snow.gameObject.Add<SnowMaker>().world = levels;
		CameraScrolling camera = GameObject.Find("camera").GetComponent<CameraScrolling>();
		Host.Step();
		snow.Emit();

		World.Run(12, "up");
		// Each up frame multiplies the level scale by 0.98, so 12 frames give 0.98^12, about
		// 0.785, and the player takes the inverse.
		Assert.Equal(Math.Pow(0.98, 12), levels.localScale.x, 4);
		Assert.Equal(1 / levels.localScale.x, player.transform.localScale.x, 4);
		Assert.Equal(0, snow.particleCount);
		Assert.True(camera.distanceScaleLock);
		Assert.False(bounce.alive || wing.enabled);

		World.Run(2, "down");
		// Two down frames multiply by 1.02 each, giving about 0.817, which brings the fly back.
		Assert.Equal(Math.Pow(0.98, 12) * 1.02 * 1.02, levels.localScale.x, 4);
		Assert.True(bounce.alive && wing.enabled);
		Host.Step();
		Assert.False(camera.distanceScaleLock);

		// A push off the z = 0 plane is undone by the next frame.
		player.transform.position = player.transform.position + new Vector3(0, 0, 2);
		Host.Step();
		Assert.Equal(0, player.transform.position.z, 4);
	}

	[Fact]
	public void GrowthIsRefusedUnderALowCeilingAndBetweenWalls()
	{
		PlatformerController player = World.Game();
		GameObject ceiling = Box("ceiling", World.Level, 0, 1.5f, 4, 1, false);
		World.Run(3, "up");
		Assert.Equal(1, player.levels.transform.localScale.x);
		ceiling.active = false;
		// With the ceiling off, walls whose inner faces sit at x -0.5 and 0.5 hug the player; up
		// is refused while down still scales by 1.02.
		Box("left wall", World.Level, -1, 1, 1, 2, false);
		Box("right wall", World.Level, 1, 1, 1, 2, false);
		World.Run(3, "up");
		Assert.Equal(1, player.levels.transform.localScale.x);
		Host.Step("down");
		Assert.Equal(1.02f, player.levels.transform.localScale.x);
	}
}
