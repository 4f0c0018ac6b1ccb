/*
 * Moves the runner forward at a growing speed, steers it between lanes at x = -1.75, 0 and 1.75,
 * and keeps the main camera 10 units behind it. Lane changes come from Left, Right or horizontal
 * swipes, and jumps come from Jump or upward swipes. Each sets a static flag on Player, which
 * Player consumes when it next updates.
 */
using UnityEngine;

public class PlayerMovement : MonoBehaviour {
	
	public static float speed;
	public static float speed2;
	private bool jumping;
	
	private float deltaX;
	private float deltaY;
	private float originX;
	private float originY;
	private float x;

	public AudioClip side;
	
	private float curX;
	
	// Use this for initialization
	void Start () {
		// Update raises speed by 0.5 per second while it is below 75, so it reaches 75 after 80
		// seconds.
		speed = 35;
		x = 0;
		Physics.gravity = new Vector3(0, -20, 0);
	}
	
	public void Jump(){
		if(!jumping){
			jumping = true;
		}
	}	
	
	public void Left(){
		// The lane is found by rounding x: 1.75 rounds to 2 and -1.75 to -2. A runner between
		// lanes, such as at 0.9, matches no branch and stays put, though the sound still plays.
		if(Mathf.RoundToInt(transform.position.x) == 0){
			x = -1.75f;
			Player.goLeft = true;
		}else if(Mathf.RoundToInt(transform.position.x) == 2){
			x = 0;
			Player.goLeft = true;
		}
		
		GetComponent<AudioSource>().PlayOneShot(side);
	}
	
	public void Right(){
		if(Mathf.RoundToInt(transform.position.x) == 0){
			x = 1.75f;
			Player.goRight = true;
		}else if(Mathf.RoundToInt(transform.position.x) == -2){
			x = 0;
			Player.goRight = true;
		}
		
		GetComponent<AudioSource>().PlayOneShot(side);
	}
	
	
	// Update is called once per frame
	void Update () {
		
		if(!Game.dead && !Game.askToContinue && Game.playing){
			
			if(speed < 75){
				speed += 0.5f * Time.deltaTime;
			}
			
			// Slides sideways at 7.5 units per second, about 0.23 seconds per lane, while moving
			// forward along its own z axis.
			transform.position = Vector3.MoveTowards(transform.position, new Vector3(x, transform.position.y, transform.position.z), 7.5f * Time.deltaTime);
			transform.Translate(0,0,speed*Time.deltaTime);
			
			Camera.main.transform.position = new Vector3(Camera.main.transform.position.x, Camera.main.transform.position.y, transform.position.z-10);
			if(jumping){
				Player.goJump = true;
				jumping = false;
			}
			
			if(Input.GetMouseButtonDown(0)){
				originX = Input.mousePosition.x;
				originY = Input.mousePosition.y;
			}
			
			if(Input.GetMouseButton(0)){
				deltaX = Input.mousePosition.x - originX;
				deltaY = Input.mousePosition.y - originY;
			}
			
			if(Input.GetMouseButtonUp(0)){
				deltaX = Input.mousePosition.x - originX;
				deltaY = Input.mousePosition.y - originY;
				
				// Ignores swipes that start in the bottom fifth of the screen, since mouse y
				// counts up from the bottom.
				if(originY > Screen.height/5){
						if(Mathf.Abs(deltaX)>Mathf.Abs(deltaY)){
							if(deltaX > 0){
								
								if(Mathf.RoundToInt(transform.position.x) == 0){
									x = 1.75f;
									Player.goRight = true;
								}else if(Mathf.RoundToInt(transform.position.x) == -2){
									x = 0;
									Player.goRight = true;
								}
								
							}else if(deltaX < 0){
								
								if(Mathf.RoundToInt(transform.position.x) == 0){
									x = -1.75f;
									Player.goLeft = true;
								}else if(Mathf.RoundToInt(transform.position.x) == 2){
									x = 0;
									Player.goLeft = true;
								}

							}
							
							GetComponent<AudioSource>().PlayOneShot(side);
						}
						
						if(Mathf.Abs(deltaX)<Mathf.Abs(deltaY)){
							if(!jumping){
								
								if(deltaY > 0)
									jumping = true;
								
							}
						}
				}
				
				
				deltaX = 0;
				deltaY = 0;
				
			}
			
		}
		
	}
}
