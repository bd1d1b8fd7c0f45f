/*
 * Plays a timed results screen, then returns to the logo scene. Start fits the camera and canvas
 * to the orientation in start_controller.tateMode, applies the shared panel alpha, and saves an
 * incremented play count to PlayerPrefs. Update then counts frames to reveal the text and leave
 * the scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class unlockables: MonoBehaviour{
	AudioSource audio;

	public Button next;
	public Text unlocks;
	/// <summary>
	/// Frame count since the scene began. It starts from whatever value is set in the inspector.
	/// </summary>
	public int counter;
	public GameObject canvasRot;
	GameObject camera;
	Vector3 size;
	public Image panelL;
	public Image panelR;

	void Start(){
		panelL = GameObject.Find("Canvas/Canvas/Panel").GetComponent<Image>(); 
		panelR = GameObject.Find("Canvas/Canvas/PanelR").GetComponent<Image>(); 
		// Only the alpha changes; each panel keeps its own RGB.
		panelL.color = new Color(panelL.color.r, panelL.color.g, panelL.color.b, start_controller.panelAlpha);
		panelR.color = new Color(panelR.color.r, panelR.color.g, panelR.color.b, start_controller.panelAlpha);
		
		canvasRot = GameObject.Find("Canvas/Canvas");
		camera = GameObject.Find("Main Camera");

		size = new Vector3(1, 1, 1);

		if (start_controller.tateMode == 0){
			camera.transform.position = new Vector3(camera.transform.position.x, camera.transform.position.y, -7.2f);
			camera.transform.localEulerAngles = new Vector3(0, 0, 0);

			canvasRot.GetComponent<Transform>().localEulerAngles = new Vector3(0, 0, 0);
			canvasRot.GetComponent<Transform>().localScale = size;
		}else if (start_controller.tateMode == 1){
			camera.transform.position = new Vector3(camera.transform.position.x, camera.transform.position.y, -3f);
			camera.transform.localEulerAngles = new Vector3(0, 0, 90);
			
			canvasRot.GetComponent<Transform>().localEulerAngles = new Vector3(0, 0, -90);
			canvasRot.GetComponent<Transform>().localScale = size * 1.79f;
		}else if (start_controller.tateMode == 2){
			camera.transform.position = new Vector3(camera.transform.position.x, camera.transform.position.y, -3f);
			camera.transform.localEulerAngles = new Vector3(0, 0, -90);
			
			canvasRot.GetComponent<Transform>().localEulerAngles = new Vector3(0, 0, 90);
			canvasRot.GetComponent<Transform>().localScale = size * 1.79f;
		}
		audio = GetComponent<AudioSource>();
		// Kept hidden until Update reveals it.
		unlocks.enabled = false;
		start_controller.timesPlayed++;
		PlayerPrefs.SetInt("timesPlayed", start_controller.timesPlayed);
		
		next.onClick.AddListener(TaskOnClick);
	}
	void Update(){
		// Counts frames, not seconds, so the delays below depend on the frame rate.
		counter++;
		// The equality test plays the sound once, on frame 60 only.
		if (counter == 60){
			audio.Play();
		}
		if (counter > 60){
			unlocks.enabled = true;
		}
		// The frame after 300 resets the stage and loads "logo".
		if (counter > 300){
			start_controller.stage = 0;
			Application.LoadLevel("logo");
		}
	}
	void TaskOnClick(){
	}
}
