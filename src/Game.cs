/*
 * Keeps the round's state in static fields, which Start resets to three lives, no score and
 * playing.
 */
using UnityEngine;

public class Game : MonoBehaviour {

	public static bool playing;
	public static bool dead;
	public static bool askToContinue;
	public static int lives;
	public static int score;
	
	// Use this for initialization
	void Start () {
		lives = 3;
		score = 0;
		dead = false;
		askToContinue = false;
		playing = true;
	}
}
