using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine is one static world: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class World
{
	static World()
	{
		Host.AddScene("splash", Program.Splash);
		Host.AddScene("white cubes", Program.WhiteCubes);
		Host.AddScene("bare", () => { });
	}

	/// <summary>
	/// Empties the world by loading a bare scene.
	/// </summary>
	public static void Clear()
	{
		Application.LoadLevel("bare");
		Host.Step();
	}

	public static void Load(int scene)
	{
		Application.LoadLevel(scene);
		Host.Step();
	}

	/// <summary>
	/// Loads "white cubes" and lets the player land.
	/// </summary>
	public static PlatformerController Game()
	{
		Load(1);
		Run(20);
		return Player;
	}

	public static PlatformerController Player => GameObject.Find("player").GetComponent<PlatformerController>();
	public static GameObject Level => GameObject.Find("/levels/level one");

	public static void Teleport(float x, float y) => Player.transform.position = new Vector3(x, y, 0);

	/// <summary>
	/// Puts the player inside the box and runs a frame.
	/// </summary>
	public static void Visit(GameObject box)
	{
		Player.transform.position = box.transform.position;
		Host.Step();
	}

	public static void Run(int frames, params string[] keys)
	{
		for (int i = 0; i < frames; i++) Host.Step(keys);
	}

	/// <summary>
	/// Runs the frames and gives the player's highest y.
	/// </summary>
	public static float Top(int frames, params string[] keys)
	{
		float top = float.MinValue;
		for (int i = 0; i < frames; i++)
		{
			Host.Step(keys);
			top = Math.Max(top, Player.transform.position.y);
		}
		return top;
	}

	/// <summary>
	/// What the action writes to stdout and stderr.
	/// </summary>
	public static string Output(Action action)
	{
		TextWriter stdout = Console.Out, stderr = Console.Error;
		StringWriter written = new StringWriter();
		Console.SetOut(written);
		Console.SetError(written);
		try { action(); }
		finally { Console.SetOut(stdout); Console.SetError(stderr); }
		return written.ToString();
	}
}
