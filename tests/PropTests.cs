/*
 * Tests the small prop scripts frame by frame; Anchored builds an object whose AnchoredPointMaker
 * is given a point prefab and the level root.
 */
using UnityEngine;
using static Program;
using Xunit;

public class PropTests
{
	static GameObject Anchored(string name, Transform level, float x, float y, float z)
	{
		GameObject obj = Make(name, null, x, y, z);
		AnchoredPointMaker maker = obj.Add<AnchoredPointMaker>();
		maker.justAPointPrefab = Make("point");
		maker.levelRoot = level.gameObject;
		return obj;
	}

	[Fact]
	public void JitterCyclesItsOffsetsAroundAnAnchorThatMovesWithTheLevel()
	{
		World.Clear();
		GameObject level = Make("level");
		GameObject fly = Anchored("fly", level.transform, 1, 1, 0);
		fly.Add<Jitter>().randomJitterRange = 0.1f;

		Host.Step();
		Vector3 first = fly.transform.position;
		// The first offset stays within randomJitterRange 0.1 of the anchor at (1, 1).
		Assert.InRange(first.x, 0.9f, 1.1f);
		Assert.InRange(first.y, 0.9f, 1.1f);
		World.Run(10);
		// x and z match the first frame again ten frames later, so the offsets come back around.
		Assert.Equal(first.x, fly.transform.position.x, 5);
		Assert.Equal(first.z, fly.transform.position.z, 5);

		level.transform.localScale = new Vector3(2, 2, 2);
		Host.Step();
		// Scaling the level by 2 moves the anchor from (1, 1) to (2, 2), and the jitter follows
		// it.
		Assert.InRange(fly.transform.position.x, 1.9f, 2.1f);
		Assert.InRange(fly.transform.position.y, 1.9f, 2.1f);
	}

	[Fact]
	public void LockZFollowsTheAnchorsZAndLeavesXAndYFree()
	{
		World.Clear();
		GameObject level = Make("level");
		GameObject prop = Anchored("prop", level.transform, 0, 0, 5);
		prop.Add<LockZ>();
		Host.Step();
		prop.transform.position = new Vector3(3, 4, 9);
		level.transform.localScale = new Vector3(2, 2, 2);
		Host.Step();
		// The anchor's z of 5 doubles to 10 with the level, while the hand-set x 3 and y 4 are
		// left alone.
		Assert.Equal(new Vector3(3, 4, 10), prop.transform.position);
	}

	[Fact]
	public void RotateRandomlyOverTimeSpinsAtItsRandomRates()
	{
		World.Clear();
		RotateRandomlyOverTime spinner = Make("spinner").Add<RotateRandomlyOverTime>();
		spinner.range = 30;
		Host.Step();
		Vector3 rates = new Vector3(spinner.RandomSpinX, spinner.RandomSpinY, spinner.RandomSpinZ);
		foreach (float rate in new[] { rates.x, rates.y, rates.z }) Assert.InRange(rate, -30, 30);
		// One frame at the random rates gives exactly that Euler rotation from the start.
		Assert.Equal(Quaternion.Euler(rates * Time.deltaTime), spinner.transform.rotation);
	}

	[Fact]
	public void VelocityIsAddedEachFrameAndZeroZPinsZ()
	{
		World.Clear();
		GameObject prop = Make("prop", null, 0, 0, 4);
		prop.Add<VelocityComponent>().velocity = new Vector3(0.5f, 0, 1);
		prop.Add<ZeroZPosition>();
		World.Run(3);
		// Three frames add 0.5 each to x, giving 1.5, while z, starting at 4, is held at 0 despite
		// its velocity of 1.
		Assert.Equal(new Vector3(1.5f, 0, 0), prop.transform.position);
	}

	[Fact]
	public void DetachFromParentLeavesItsParentWhereItStands()
	{
		World.Clear();
		GameObject parent = Make("parent", null, 1, 1, 1);
		parent.transform.localScale = new Vector3(2, 2, 2);
		GameObject child = Make("child", parent, 1, 1, 1);
		child.Add<DetachFromParentScript>();
		Host.Step();
		Assert.Null(child.transform.parent);
		child.transform.parent = parent.transform;
		Host.Step();
		Assert.Null(child.transform.parent);
		// Once detached, the child keeps its world position: the parent's 1 plus its scale 2 times
		// the local 1 gives 3 on each axis.
		Assert.Equal(new Vector3(3, 3, 3), child.transform.position);
	}
}
