/*
 * Drives a six-item text menu with the vertical axis and the Y button. The selector image moves 34
 * units per step. Confirming one of the first four items stores dificultyLevel, advances
 * start_controller.stage and loads intro. Every frame, whatever the menu state, the static
 * dificultyLevel is turned into continues, hearts and bombs.
 */
using UnityEngine;
using UnityEngine.UI;

public class menuMain : MonoBehaviour {
	bool menu = true;

	GameObject selector;
	GameObject background1;

	public Text menuItem1;
	public Text menuItem2;
	public Text menuItem3;
	public Text menuItem4;
	public Text menuItem5;
	public Text menuItem6;

	public float posY;

	public int counterUp;
	public int counterDown;
	public int selectorPosition;

	/// <summary>
	/// Because the field is static, the choice survives the scene load and is shared by every
	/// instance.
	/// </summary>
	public static int dificultyLevel;

	void Start () {
		selector = GameObject.Find ("Canvas/menuMain/selector");
		background1 = GameObject.Find ("Canvas/menuMain/background1");
	}

	void Update () {
		if (menu) {
			selector.GetComponent<RectTransform> ().localPosition = new Vector3 (0, posY, 0);
			menuItem1.color = Color.white;
			menuItem2.color = Color.white;
			menuItem3.color = Color.white;
			menuItem4.color = Color.white;
			menuItem5.color = Color.white;
			menuItem6.color = Color.white;

			menuItem1.text = "EASY";
			menuItem2.text = "NORMAL";
			menuItem3.text = "HARD";
			menuItem4.text = "HELL";
			menuItem5.text = "SCORE";
			menuItem6.text = "CHECK SCORES";
			selector.GetComponent<Image> ().enabled = true;
			background1.GetComponent<Image> ().enabled = true;

			// Holding down moves the selector when counterDown reaches 1 and again every 10
			// frames. Up waits until counterUp reaches 2, so its first step comes a frame later.
			// selectorPosition stays within 0 to 5, and posY follows it: two steps down from 0
			// lower posY by 68 and reach position 2.
			if (Input.GetAxisRaw ("Vertical") <= -0.8f) {
				counterDown ++;
				if (counterDown == 1 && selectorPosition != 5) {
					
					posY -= 34;
					selectorPosition++;
				}
				if (counterDown == 10) {
					counterDown = 0;
				}
			}
			else {
				counterDown = 0;
			}
			if (Input.GetAxisRaw ("Vertical") >= 0.8f) {
				counterUp ++;
				if (counterUp == 2 && selectorPosition != 0) {
					posY += 34;
					selectorPosition--;
				}
				if (counterUp == 10) {
					counterUp = 0;
				}
			}
			else {
				counterUp = 0;
			}




			if (selectorPosition == 0 && Input.GetButtonDown ("Y")) {
				dificultyLevel = 0;
				start_controller.stage++;
				Application.LoadLevel ("intro");

			}
			if (selectorPosition == 1 && Input.GetButtonDown ("Y")) {
				dificultyLevel = 1;
				start_controller.stage++;
				Application.LoadLevel ("intro");
			}
			if (selectorPosition == 2 && Input.GetButtonDown ("Y")) {
				dificultyLevel = 2;
				start_controller.stage++;
				Application.LoadLevel ("intro");
			}
			if (selectorPosition == 3 && Input.GetButtonDown ("Y")) {
				dificultyLevel = 3;
				start_controller.stage++;
				Application.LoadLevel ("intro");
			}
		}
		else {
			menuItem1.text = string.Empty;
			menuItem2.text = string.Empty;
			menuItem3.text = string.Empty;
			selector.GetComponent<Image> ().enabled = false;
			background1.GetComponent<Image> ().enabled = false;

		}

		// Example: HARD, dificultyLevel 2, gives no continues with 3 hearts and 3 bombs. HELL
		// gives no continues with 1 of each.
		if (dificultyLevel == 0) {
			start_controller.continues = 6;
			start_controller.hearts = 6;
			start_controller.bombs = 6;
		}
		else if (dificultyLevel == 1) {
			start_controller.continues = 3;
			start_controller.hearts = 3;
			start_controller.bombs = 3;
		}
		else if (dificultyLevel == 2) {
			start_controller.continues = 0;
			start_controller.hearts = 3;
			start_controller.bombs = 3;
		}
		else if (dificultyLevel == 3) {
			start_controller.continues = 0;
			start_controller.hearts = 1;
			start_controller.bombs = 1;
		}
	}
}
