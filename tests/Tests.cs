using System;
using System.IO;
using UnityEngine;
using Xunit;

// The scripts' state is static, so the tests stay in one class.
public class Tests {

	StringWriter output = new StringWriter();
	string Out => output.ToString().Replace("\n", " ");
	Vector3 Runner => Host.runner.transform.position;

	public Tests () {
		Console.SetOut(output);
		Host.Start();
	}

	void Do (params string[] lines) {
		foreach(string line in lines)
			Host.Do(line);
	}

	[Fact]
	public void RunningSpeedsUpToMost75 () {
		Do("run 1");
		Assert.Equal(35.25f, Runner.z, 0.01f);
		Assert.Equal(35.5f, PlayerMovement.speed, 0.001f);
		Assert.Equal(Runner.z - 10, Camera.main.transform.position.z);
		PlayerMovement.speed = 75;
		Do("run 1");
		Assert.Equal(75, PlayerMovement.speed);
	}
}
