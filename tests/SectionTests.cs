/*
 * Builds sections under the player's levels object and checks the triggers that switch them; Zone
 * puts a 2 by 2 trigger box at height 20, away from the player, so nothing fires until Visit moves
 * the player in.
 */
using UnityEngine;
using Xunit;
using static Program;

public class SectionTests
{
	static GameObject Zone<T>(string name, float x) where T : MonoBehaviour
	{
		GameObject zone = Box(name, World.Player.levels, x, 20, 2, 2, true);
		zone.Add<T>();
		return zone;
	}

	[Fact]
	public void TriggersSwitchLevelSectionsOnAndOff()
	{
		PlatformerController player = World.Game();
		GameObject one = World.Level, floor = GameObject.Find("floor");
		GameObject two = Make("level two", player.levels), block = Make("block", two), inner = Make("inner", block);
		two.active = block.active = inner.active = false;
		GameObject transition = Make("level transition one to two", player.levels), part = Make("part", transition);
		GameObject lamp = Make("lamp", player.levels);
		GameObject swap = Zone<ActivateObjectTrigger>("swap", 100);
		swap.GetComponent<ActivateObjectTrigger>().targetsToActivate = new[] { block };
		swap.GetComponent<ActivateObjectTrigger>().targetsToDeactivate = new[] { lamp };
		GameObject change = Zone<ActivationChangeTriggerScript>("change", 110);
		GameObject offTwo = Zone<DeactivateLevelTwoTriggerScript>("off two", 120);
		GameObject offTransition = Zone<DeactivateTransitionOneTwoTriggerScript>("off transition", 130);
		Host.Step();

		World.Visit(swap);
		// inner, switched off on its own, comes on too, so activation reaches down through the
		// target's children.
		Assert.True(block.active && inner.active);
		// The swap trigger also switches off its own object.
		Assert.False(lamp.active || swap.active);
		World.Visit(change);
		// Level one and its floor go off while level two comes on with its descendants.
		Assert.False(one.active || floor.active);
		Assert.True(two.active && block.active && inner.active);
		World.Visit(offTwo);
		Assert.True(two.active);
		// Only the children of level two are switched off, not the section object itself; the
		// transition trigger below does the same to its section.
		Assert.False(block.active || inner.active);
		World.Visit(offTransition);
		Assert.True(transition.active);
		Assert.False(part.active);
	}

	[Fact]
	public void ActivatorsShowTheirTargetsWhenThePlayerEnters()
	{
		PlatformerController player = World.Game();
		GameObject dad = Make("dad", player.levels, 100, 20);
		GameObject near = Box("near", dad, 0, 0, 2, 2, true);
		near.Add<ProximityParentActivator>();
		GameObject field = Make("snowfield", player.levels, 110, 20);
		ParticleEmitter flakes = Make("flakes", field).Add<ParticleEmitter>();
		GameObject snowZone = Box("snow zone", field, 0, 0, 2, 2, true);
		snowZone.Add<ParticleSystemEnableTriggerScript>();
		GameObject surface = Make("surface", player.levels, 0, 30);
		BadSurfaceScript bad = surface.Add<BadSurfaceScript>();
		bad.spinSpeed = 90;
		GameObject scaleZone = Zone<ActivateAndScaleTrigger>("scale zone", 120);
		scaleZone.GetComponent<ActivateAndScaleTrigger>().transformToActivate = surface.transform;
		GameObject trap = Make("trap", player.levels, 0, 40), cube = Make("bad cube", trap), cubePart = Make("part", cube);
		GameObject trapZone = Zone<ActivateBadCubeFallTrap>("trap zone", 130);
		trapZone.GetComponent<ActivateBadCubeFallTrap>().transformToActivate = trap.transform;
		Host.Step();
		// After the first frame these start hidden, while the trap object stays on with its cube
		// off.
		Assert.False(dad.active || flakes.enabled || surface.active || cube.active || cubePart.active);
		Assert.True(trap.active);

		// near lives under the inactive dad yet still fires, since activation is each object's own
		// flag.
		World.Visit(near);
		Assert.True(dad.active);
		World.Visit(snowZone);
		Assert.False(dad.active);
		Assert.True(flakes.enabled);
		World.Visit(scaleZone);
		Assert.False(flakes.enabled);
		// The scale zone shows the surface and sets shouldBeActive on its BadSurfaceScript, which
		// starts turning it on the next frame.
		Assert.True(surface.active && bad.shouldBeActive);
		Quaternion spin = surface.transform.rotation;
		Host.Step();
		Assert.NotEqual(spin, surface.transform.rotation);
		World.Visit(trapZone);
		// The trap trigger turns on the bad cube together with its part.
		Assert.True(cube.active && cubePart.active);
	}
}
