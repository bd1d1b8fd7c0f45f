/*
 * Starts the attached AudioSource once, then on each physics step cycles through four ship sprites
 * while growing the ship, pushing it toward negative z and letting it sink slowly.
 */
using UnityEngine;

public class shipEnding : MonoBehaviour {
	float size;
	float camSpeed;
	int counter;
	int rotate;

	private int spriteSelect;
	private int spriteCounter;
	public Sprite shipEnding01;
	public Sprite shipEnding02;
	public Sprite shipEnding03;
	public Sprite shipEnding04;

	// Use this for initialization
	AudioSource audio;
	private float duration = 70f;
	public AudioClip bombSound;
	void Start () 
	{
		audio = GetComponent<AudioSource>(); 	
		audio.Stop(); 	
		audio.Play(); 	
		
	}

	void FixedUpdate () {
	spriteCounter++;

		// spriteCounter%10<1 holds only on multiples of 10, so the sprite advances every ten
		// physics steps and the four frames repeat every 40 steps.
		if (spriteCounter%10<1){ 
			spriteSelect++; 
		}
		if (spriteSelect>3){ 
			spriteSelect = 0; 
		}
		if (spriteSelect==0){	
	        GetComponent<SpriteRenderer>().sprite = shipEnding01;  
		}
		else if (spriteSelect==1){ 
	        GetComponent<SpriteRenderer>().sprite = shipEnding02;  
		}
		else if (spriteSelect==2){
	        GetComponent<SpriteRenderer>().sprite = shipEnding03;  
		}
		else if (spriteSelect==3){
	        GetComponent<SpriteRenderer>().sprite = shipEnding04;  
		}
			// size grows by 0.42 per second of deltaTime; with size 2, the scale is 0.5, z is -2
			// and y drops by 0.0005 on that step, so the ship speeds up as it grows.
			size+=Time.deltaTime*60*0.007f;
			rotate+=1;
			transform.position = new Vector3(transform.position.x,(transform.position.y-size/4000),-size*1);
			GetComponent<SpriteRenderer>().color = Color.white;
				transform.localScale = new Vector3(size/4,size/4,1);
	}
}
