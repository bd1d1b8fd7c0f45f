/*
 * Counts time in sixtieths of a second and, after 300 of them (five seconds at any frame rate),
 * loads the main scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class intro : MonoBehaviour
{
    float time;

	// Use this for initialization
	void Start ()
    {
	
	}
	
	// Update is called once per frame
	void Update ()
    {
        time += Time.deltaTime * 60f;
        if (time > 300f)
        {
            SceneManager.LoadScene("main");
        }
	}
}
