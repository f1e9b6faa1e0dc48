/*
 * Checks that SnowMaker sizes particles by world scale and clears them on OnScale, and that both
 * skull scripts draw their icon at the object's position.
 */
using System.Text.RegularExpressions;
using UnityEngine;
using static Program;
using Xunit;

public class SnowAndIconTests
{
	[Fact]
	public void SnowSizesParticlesByWorldScaleAndClearsThemOnScale()
	{
		World.Clear();
		GameObject world = Make("world");
		world.transform.localScale = new Vector3(2, 2, 2);
		GameObject snow = Make("snow", world);
		ParticleEmitter emitter = snow.Add<ParticleEmitter>();
		emitter.maxSize = 0.5f;
		emitter.maxEnergy = 3;
		snow.Add<SnowMaker>().world = world.transform;

		Host.Step();
		// World scale 2 doubles maxSize 0.5 to 1 for both sizes and maxEnergy 3 to 6 for both
		// energies.
		Assert.Equal(new[] { 1f, 1f, 6f, 6f }, new[] { emitter.minSize, emitter.maxSize, emitter.minEnergy, emitter.maxEnergy });
		emitter.Emit();
		world.BroadcastMessage("OnScale", new float[] { 2, 1 });
		Assert.Equal(0, emitter.particleCount);
	}

	[Fact]
	public void SkullIconsAreDrawnWhereTheEditorAsks()
	{
		World.Clear();
		GameObject skull = Make("skull", null, 1, 2, 3);
		skull.Add<DrawSkullGizmo>();
		skull.Add<DeathTrigger>();
		string drawn = World.Output(() => skull.SendMessage("OnDrawGizmos"));
		// Each of the two scripts draws the icon once, giving two matches.
		Assert.Equal(2, Regex.Matches(drawn, @"Skull And Crossbones Icon\.tif at \(1\.0, 2\.0, 3\.0\)").Count);
	}
}
