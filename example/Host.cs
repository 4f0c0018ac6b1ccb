// Plays the Unity engine's part for one scene: builds it, runs its frames and carries out commands.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class Host {

	public static GameObject runner, player;
	/// <summary>
	/// scene gets Start and Update messages; things, placed by Do, get none and are only tested
	/// against the player each frame.
	/// </summary>
	static List<GameObject> scene, things;

	public static void Start () {
		scene = new();
		things = new();
		Camera.main = Add().AddComponent<Camera>();
		Add().AddComponent<Game>();
		runner = Add();
		runner.AddComponent<AudioSource>();
		runner.AddComponent<PlayerMovement>().side = Clip("side");
		player = Add();
		// As a child of the runner, the player's world position is the runner's plus its own local
		// offset, so moving the runner carries it along.
		player.transform.parent = runner.transform;
		player.AddComponent<Animator>();
		player.AddComponent<AudioSource>();
		player.AddComponent<Rigidbody>();
		Player p = player.AddComponent<Player>();
		p.jump = Clip("jump");
		p.coin = Clip("coin");
		p.hit = Clip("hit");
		p.dead = Clip("dead");
		// Start goes out only after every object and component exists, so each Start can find the
		// others.
		foreach(GameObject o in scene)
			o.SendMessage("Start");
	}

	static GameObject Add () {
		scene.Add(new GameObject());
		return scene[^1];
	}

	static AudioClip Clip (string name) => new AudioClip { name = name };

	static float F (string s) => float.Parse(s);

	// One frame of 20 ms.
	static void Frame () {
		Time.deltaTime = 0.02f;
		Time.time += Time.deltaTime;
		foreach(GameObject o in scene)
			o.SendMessage("Update");
		// FindAll returns a new list, so removing from invoked inside the loop is allowed; a call
		// queued during this frame's Update with no delay runs at the end of the same frame.
		foreach(var call in MonoBehaviour.invoked.FindAll(c => c.due <= Time.time)){
			MonoBehaviour.invoked.Remove(call);
			call.behaviour.gameObject.SendMessage(call.methodName);
		}
		foreach(GameObject thing in things){
			Vector3 d = thing.transform.position - player.transform.position;
			// Contact means within 1 on both x and z, with y ignored; it fires again every frame
			// while it lasts, unless the thing is destroyed or collisions are off.
			if(!thing.destroyed && player.GetComponent<Rigidbody>().detectCollisions && Math.Abs(d.x) <= 1 && Math.Abs(d.z) <= 1)
				player.SendMessage("OnCollisionEnter", new Collision { gameObject = thing });
		}
	}

	public static void Do (string line) {
		string[] w = line.Split(' ');
		PlayerMovement movement = runner.GetComponent<PlayerMovement>();
		switch(w[0]){
		case "run":
			for(int i = (int)Math.Round(F(w[1]) / 0.02f); i > 0; i--)
				Frame();
			break;
		case "left": movement.Left(); break;
		case "right": movement.Right(); break;
		case "jump": movement.Jump(); break;
		case "swipe":
			Input.mousePosition = new Vector3(F(w[1]), F(w[2]), 0);
			Input.down = Input.held = true;
			Frame();
			Input.mousePosition = new Vector3(F(w[3]), F(w[4]), 0);
			Input.down = Input.held = false;
			Input.up = true;
			Frame();
			Input.up = false;
			break;
		case "Enemy": case "Diamond": case "Emerald":
			GameObject thing = new GameObject { tag = w[0] };
			// For example, Enemy 1 10 with the runner at z 5 places it at (1.75, 0, 15).
			thing.transform.position = new Vector3(1.75f * F(w[1]), 0, runner.transform.position.z + F(w[2]));
			things.Add(thing);
			break;
		}
	}

	static void Main () {
		Start();
		string line;
		while((line = Console.ReadLine()) != null){
			Do(line);
			Vector3 p = runner.transform.position;
			Console.WriteLine($"x {p.x:0.##} z {p.z:0.##} speed {PlayerMovement.speed:0.##} lives {Game.lives} score {Game.score} diamonds {PlayerPrefs.GetInt("Diamonds")} askToContinue {Game.askToContinue}");
		}
	}
}
