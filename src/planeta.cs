using UnityEngine;

public class planeta : MonoBehaviour {
	private int counter;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		counter++;
		if (counter > 1000) {
			Destroy(this.gameObject);
		}
	}

}
