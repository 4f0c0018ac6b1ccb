/*
 * Drives the runner's animation, sounds and pickups from static flags that PlayerMovement sets.
 * Each pending jump or side-step flag fires one Animator trigger and is cleared in the same frame.
 * Collisions with enemies cost lives through the shared Game state, and gems add score and saved
 * diamonds.
 */
using UnityEngine;

public class Player : MonoBehaviour {

	public static bool goJump;
	public static bool goLeft;
	public static bool goRight;
	
	private Animator anim;
	
	public AudioClip jump;
	public AudioClip coin;
	public AudioClip hit;
	public AudioClip dead;
	
	private float jumpTimer;
	private bool jumping;
	private float arrows;
	
	
	// Use this for initialization
	void Start () {
		goJump = false;
		goLeft = false;
		goRight = false;
		jumping = false;
		jumpTimer = 0;
		anim = GetComponent<Animator>();
	}
	
	// Update is called once per frame
	void Update () {
		// Resets the local position every frame, so any drift under the parent is undone.
		transform.localPosition = new Vector3(0, -0.5f, 0);
		
		if(goJump){
			anim.SetTrigger("Jump");
			jumping = true;
			goJump = false;
		}
		
		if(jumping){
			jumpTimer += Time.deltaTime;
			// The jump sound plays after 1.25 seconds of jumping, at the jump's end rather than
			// its start.
			if(jumpTimer > 1.25f){
				GetComponent<AudioSource>().PlayOneShot(jump);
				jumpTimer = 0;
				jumping = false;
			}
		}
		
		if(goLeft){
			anim.SetTrigger("SideLeft");
			goLeft = false;
		}
		
		if(goRight){
			anim.SetTrigger("SideRight");
			goRight = false;
		}
		
	}
	
	void ResetCollider () {
		GetComponent<Rigidbody> ().detectCollisions = true;
	}
	
	void OnCollisionEnter(Collision col){
		
		if(col.gameObject.tag == "Enemy"){
			// Only counts enemies further along z than the player, and not while dead or already
			// asking to continue.
			if(col.gameObject.transform.position.z > transform.position.z && !Game.dead && !Game.askToContinue){
		
				if(Game.lives <= 1){
					Game.lives --;
					Game.askToContinue = true;
				}else if(Game.lives > 1){
					// With lives to spare, collisions are off for one second until ResetCollider
					// restores them; for example, 3 lives become 2.
					GetComponent<Rigidbody>().detectCollisions = false;
					Invoke("ResetCollider", 1);
					Game.lives --;
					GetComponent<AudioSource>().PlayOneShot(hit);
				}else if(Game.lives == 0){
					GetComponent<AudioSource>().PlayOneShot(hit);
				}
				
			}
		}
		
		if(col.gameObject.tag == "Diamond"){
			PlayerPrefs.SetInt("Diamonds", PlayerPrefs.GetInt("Diamonds")+1);
			Game.score += 5;
			GetComponent<AudioSource>().PlayOneShot(coin);
			Destroy(col.gameObject);
		}
		
		if(col.gameObject.tag == "Emerald"){
			PlayerPrefs.SetInt("Diamonds", PlayerPrefs.GetInt("Diamonds")+5);
			Game.score += 150;
			GetComponent<AudioSource>().PlayOneShot(coin);
			Destroy(col.gameObject);
		}
		
	}
}
