/*
 * Checks that the camera trails a moving target with a spring and a capped look-ahead taken from
 * the target's rigidbody velocity, ends up ahead of the target, and holds still once sent
 * SetLocked.
 */
using UnityEngine;
using static Program;
using Xunit;

public class CameraTests
{
	[Fact]
	public void FollowsWithSpringAndClampedLookAheadUntilLocked()
	{
		World.Clear();
		GameObject target = Make("target", null, 0, 0, 5);
		target.Add<VelocityComponent>().velocity = new Vector3(0.1f, 0, 0);
		Rigidbody body = target.Add<Rigidbody>();
		body.velocity = new Vector3(30, 0, 0);
		// Kinematic, so the physics step leaves the body in place while its velocity of 30 still
		// feeds the look-ahead.
		body.isKinematic = true;
		target.Add<CameraTargetAttributes>();
		GameObject cam = Make("camera", null, 0, 0, -10);
		cam.Add<Camera>();
		cam.Add<CameraScrolling>().target = target.transform;

		Host.Step();
		// Goal x: 0.1 + look-ahead 30 * 0.15 clamped to 3; the spring covers 0.02 * 4 of the gap.
		Assert.Equal(3.1f * 0.08f, cam.transform.position.x, 4);
		Assert.Equal(-10, cam.transform.position.z, 4);
		World.Run(20);
		Assert.True(cam.transform.position.x > target.transform.position.x);

		cam.SendMessage("SetLocked", true);
		Vector3 locked = cam.transform.position;
		World.Run(10);
		Assert.Equal(locked.x, cam.transform.position.x);
	}
}
