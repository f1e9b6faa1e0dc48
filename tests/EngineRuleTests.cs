/*
 * Pins down activation flags, coroutine timing and destruction, default fields and required
 * components on new scripts, and how a message without a receiver is reported.
 */
using UnityEngine;
using static Program;
using Xunit;

/// <summary>
/// The engine's rules that the scripts rely on, where a fault would show.
/// </summary>
public class EngineRuleTests
{
	[Fact]
	public void ActivationIsTheObjectsOwnFlag()
	{
		World.Clear();
		GameObject parent = Make("parent");
		parent.active = false;
		GameObject child = Make("child", parent);
		child.Add<VelocityComponent>().velocity = new Vector3(1, 0, 0);
		GameObject off = Make("off");
		off.Add<VelocityComponent>().velocity = new Vector3(1, 0, 0);
		off.active = false;

		// The child of an inactive parent still moves 1 a frame for two frames, so activation is
		// not inherited, while the object switched off itself stays at 0.
		World.Run(2);
		Assert.Equal(2, child.transform.localPosition.x);
		Assert.Equal(0, off.transform.position.x);
		Assert.Null(GameObject.Find("off"));
		// Find misses an inactive object and, by path, the child under an inactive parent.
		Assert.Null(GameObject.Find("/parent/child"));
		off.active = true;
		World.Run(2);
		Assert.Equal(2, off.transform.position.x);
		Assert.Same(off, GameObject.Find("off"));
	}

	[Fact]
	public void CoroutinesWaitAndDestroyedObjectsAreNull()
	{
		World.Clear();
		GameObject player = Make("player");
		player.tag = "Player";
		Collider touch = player.Add<Collider>();
		GameObject cube = Make("huge cube");
		cube.Add<Rigidbody>();
		GameObject spaceCubes = Make("space cubes");
		WakeHugeBadBgCubeScript waker = Make("waker").Add<WakeHugeBadBgCubeScript>();
		waker.hugeBgCube = cube;
		waker.spaceCubes = spaceCubes;
		waker.initialYVelocity = 3;
		waker.timeBeforeBgDestroyed = 0.5f;

		// The message is sent by hand, and the velocity already reads 3 before any frame runs.
		waker.SendMessage("OnTriggerEnter", touch);
		Assert.Equal(3, cube.rigidbody.velocity.y);
		// At 0.02 s a frame, 20 frames are 0.4 s, short of the 0.5 s delay, and 30 frames are 0.6
		// s, past it; after that the destroyed objects compare equal to null.
		World.Run(20);
		Assert.True(cube && spaceCubes);
		World.Run(10);
		Assert.True(cube == null && spaceCubes == null);
		Assert.Null(GameObject.Find("huge cube"));
	}

	[Fact]
	public void NewScriptsAreSerializedAndGetTheirRequiredComponents()
	{
		World.Clear();
		GameObject player = Make("player");
		PlatformerController controller = player.Add<PlatformerController>();
		Assert.NotNull(player.GetComponent<CharacterController>());
		Assert.True(controller.movement != null && controller.jump.enabled);
		Assert.Equal("", controller.currentAnimation);
		Assert.Empty(player.Add<ActivateObjectTrigger>().targetsToActivate);
	}

	[Fact]
	public void AMessageWithoutAReceiverIsAnErrorUnlessNotRequired()
	{
		World.Clear();
		GameObject obj = Make("obj");
		obj.Add<TestScript>();
		// Without DontRequireReceiver an unhandled message writes an error naming it; with the
		// option nothing is written, and a real receiver's own output still appears.
		Assert.Contains("SendMessage SetShouldBeActive has no receiver!", World.Output(() => obj.SendMessage("SetShouldBeActive", true)));
		Assert.Equal("", World.Output(() => obj.SendMessage("DidLand", SendMessageOptions.DontRequireReceiver)));
		Assert.Contains("OnPlayerDeath message received", World.Output(() => obj.SendMessage("OnPlayerDeath")));
	}
}
