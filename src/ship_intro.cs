using UnityEngine;

public class ship_intro : MonoBehaviour {

	// Use this for initialization

	public Sprite ship1;
	public Sprite ship2;
	private int spriteCounter;
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {


		spriteCounter++;
		if (spriteCounter%3<2){ 
			GetComponent<SpriteRenderer>().sprite = ship1;  
		}
		else{
			GetComponent<SpriteRenderer>().sprite = ship2;  
		}
		
	}
}
