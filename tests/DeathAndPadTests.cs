/*
 * Drives deaths, respawns, advice, the checkpoint and the boost pad through the game scene;
 * Respawn steps until the player is alive again and expects the new life to start invincible.
 */
using UnityEngine;
using Xunit;
using static Program;

public class DeathAndPadTests
{
	static void Respawn(PlatformerController player)
	{
		// The 100-frame cap makes a respawn that never comes fail on the assertion instead of
		// looping forever.
		for (int i = 0; i < 100 && player.isDead; i++) Host.Step();
		Assert.True(player.invincible);
	}

	[Fact]
	public void TheEnemyAKillZoneAndKEachKillOnceThenThePlayerRespawns()
	{
		PlatformerController player = World.Game();
		Box("kill zone", World.Level, 5, 0.5f, 1, 1, true).Add<KillPlayer>();
		World.Teleport(29, 0.5f);
		string log = World.Output(() => World.Run(15, "right"));
		Assert.Equal(1, player.timesDied);
		Assert.True(player.isDead && player.deathAudioSource.isPlaying);
		Assert.False(player.model.renderer.enabled);
		Assert.Equal(1, GameObject.Find("death splash").particleEmitter.particleCount);
		Assert.Contains("OnPlayerDeath message received in camera", log);
		Respawn(player);
		Assert.Equal(new Vector3(0, 1, 0), player.transform.position);
		Assert.True(player.model.renderer.enabled);

		World.Teleport(5, 0.5f);
		World.Run(10);
		Assert.Equal(2, player.timesDied);
		Respawn(player);
		// The k key kills in place, taking the count from 2 to 3.
		Host.Step("k");
		Assert.Equal(3, player.timesDied);
	}

	[Fact]
	public void AdviceShowsOnlyAfterEnoughDeathsInsideItsZone()
	{
		PlatformerController player = World.Game();
		GameObject advice = Make("advice", World.Level, 0, 3);
		advice.Add<Renderer>();
		Box("advice zone", advice, 0, -2, 3, 3, true).Add<AdviceTriggerScript>().deathsBeforeAdvice = 2;
		// The first death at x 5 falls outside the 3-wide zone around x 0; the two after
		// respawning at (0, 1, 0) fall inside it, and only the second of those shows the advice.
		World.Teleport(5, 0.5f);
		Host.Step("k");
		Respawn(player);
		Host.Step("k");
		Assert.False(advice.renderer.enabled);
		Respawn(player);
		Host.Step("k");
		Assert.True(advice.renderer.enabled);
	}

	[Fact]
	public void TheCheckpointMovesTheSpawnPointAndGlowsAndSoundsOnlyTheFirstTime()
	{
		PlatformerController player = World.Game();
		GameObject checkpoint = GameObject.Find("checkpoint-trigger");
		RotateCheckpointGlow glow = GameObject.Find("checkpoint-trigger-box").GetComponent<RotateCheckpointGlow>();
		World.Visit(checkpoint);
		Assert.Equal(10, player.spawnPoint.position.x);
		Assert.True(glow.activated && checkpoint.audio.isPlaying);
		checkpoint.audio.Stop();
		// Standing outside the checkpoint for a frame makes the next Visit a fresh enter, since
		// the physics step sends OnTriggerEnter only for pairs that were not touching in the
		// previous step.
		World.Teleport(0, 0.5f);
		Host.Step();
		World.Visit(checkpoint);
		Assert.False(checkpoint.audio.isPlaying);
		Host.Step("k");
		Respawn(player);
		Assert.Equal(10, player.transform.position.x);
	}

	[Fact]
	public void TheBoostPadThrowsThePlayerUpAndReleasingJumpDoesNotCutIt()
	{
		World.Game();
		GameObject pad = GameObject.Find("boost pad");
		World.Teleport(20, 0.5f);
		Host.Step();
		World.Run(14, "space");
		Assert.True(pad.audio.isPlaying);
		Assert.Equal(1, GameObject.Find("splash").particleEmitter.particleCount);
		// Top presses no keys, so space is released for the whole climb and the player must still
		// pass y 2.
		Assert.True(World.Top(30) > 2);
	}
}
