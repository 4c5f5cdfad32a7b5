using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts the game afresh under the example host and reads what it prints.
public abstract class GameTest
{
	protected StringWriter output = new StringWriter();

	protected GameTest() { Console.SetOut(output); }

	protected static void Do(params string[] lines)
	{
		foreach (string line in lines) Host.Do(line);
	}

	protected static T Get<T>(string name) where T : Component { return Host.Find(name).GetComponent<T>(); }

	// A fresh device with a saved name, started on the level.
	protected static void StartNamed(string level)
	{
		Host.Start("Menu", true);
		PlayerPrefs.SetString("UserName", "Ann");
		Host.Start(level, false);
		Do("frames 1");
	}

	// Lands on the first iceberg and jumps, so that the icebergs scroll.
	protected static void LandAndJump()
	{
		Do("frames 1", "hit Iceberg(Clone)", "press 700 300", "frames 10", "release");
	}

	protected static void PlayUntilPoints(float points)
	{
		LandAndJump();
		for (int i = 0; i < 3000 && Global_Controller.Level.Points < points; i++) Do("frames 1");
		Assert.Equal(points, Global_Controller.Level.Points);
	}
}
