/*
 * Drives the scene with Host's text commands and checks the runner's position, speed, lives, score
 * and printed lines. xUnit builds a new Tests object for each test, so each test starts with its
 * own output writer and a scene rebuilt by Host.Start. Time.time, queued Invoke calls and
 * PlayerPrefs carry over from earlier tests.
 */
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
		// Starts the second run at the top speed, so it checks that the speed stays at 75 rather
		// than passing it.
		PlayerMovement.speed = 75;
		Do("run 1");
		Assert.Equal(75, PlayerMovement.speed);
	}

	[Fact]
	public void RunningHaltsWhileDeadAskedToContinueOrNotPlaying () {
		Game.dead = true;
		Do("run 1");
		Game.dead = false;
		Game.askToContinue = true;
		Do("run 1");
		Game.askToContinue = false;
		Game.playing = false;
		Do("run 1");
		Assert.Equal(0, Runner.z);
	}

	float Lane (string command) {
		// At 7.5 a second, a 1.75 lane change takes about 0.23 s, so the 15 frames of 0.3 s finish
		// it before x is read.
		Do(command, "run 0.3");
		return Runner.x;
	}

	[Theory]
	[InlineData("right", "left")]
	[InlineData("swipe 100 400 300 400", "swipe 300 400 100 400")]
	public void LanesChangeButStayAtTheEdge (string right, string left) {
		Assert.Equal(new[] { 1.75f, 1.75f, 0, -1.75f, -1.75f, 0 }, new[] { Lane(right), Lane(right), Lane(left), Lane(left), Lane(left), Lane(right) });
		// A change blocked at the edge still plays the side sound but no animation.
		Assert.Equal("sound side animation SideRight sound side sound side animation SideLeft sound side animation SideLeft sound side sound side animation SideRight ", Out);
	}

	[Fact]
	public void LanesChangeAt7Point5ASecond () {
		Do("left", "run 0.1");
		Assert.Equal(-0.75f, Runner.x, 0.001f);
	}

	[Fact]
	public void JumpAnimatesAtTheNextFrameAndSoundsAfter1Point25Seconds () {
		// 1.24 s is 62 frames, short of 1.25; 0.04 more makes 64 frames, or 1.28 s.
		Do("jump", "run 1.24");
		Assert.Equal("animation Jump ", Out);
		Do("run 0.04");
		Assert.Equal("animation Jump sound jump ", Out);
	}

	[Fact]
	public void SwipeUpJumpsAndLowDownOrSquareSwipesDoNothing () {
		Do("swipe 100 160 300 160", "swipe 400 500 400 300", "swipe 100 300 300 500", "swipe 400 300 400 500", "run 0.02");
		Assert.Equal("animation Jump ", Out);
		Assert.Equal(0, Runner.x);
	}

	[Fact]
	public void EnemyAheadTakesALifeThenNoneForASecond () {
		Do("Enemy 0 0", "run 0.1");
		Game.dead = true;
		Do("Enemy 0 0.5", "run 0.1");
		Assert.Equal(3, Game.lives);
		Game.dead = false;
		Do("Enemy 0 10", "Enemy 0 30", "Enemy 0 60", "run 2");
		Assert.Equal(1, Game.lives);
		Assert.Equal("sound hit sound hit ", Out);
	}

	[Fact]
	public void LastLifeAsksToContinueWithoutTheHitSound () {
		Game.lives = 1;
		Do("Enemy 0 5", "run 2");
		Assert.Equal(0, Game.lives);
		Assert.True(Game.askToContinue);
		Assert.Equal("", Out);
	}

	[Fact]
	public void GemsScoreAndSaveOnce () {
		// PlayerPrefs keeps its count from earlier tests, so only the gain is checked.
		int diamonds = PlayerPrefs.GetInt("Diamonds");
		Do("Diamond 0 5", "Emerald 0 10", "run 1");
		Assert.Equal(155, Game.score);
		Assert.Equal(diamonds + 6, PlayerPrefs.GetInt("Diamonds"));
		Assert.Equal("sound coin sound coin ", Out);
	}
}
