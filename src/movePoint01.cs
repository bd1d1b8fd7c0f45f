/*
 * Holds two position fields, and its start and update steps do nothing.
 */
using UnityEngine;

public class movePoint01 : MonoBehaviour {
	
float posX;
float posY;
	
	void Start () {
		
	}
	
	void Update () {
		
		
	}
}
