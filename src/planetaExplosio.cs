/*
 * Plays its audio from the start and shrinks the object from 70 by 3 units per second in x and y,
 * stopping at zero after about 23 seconds.
 */
using UnityEngine;
 
public class planetaExplosio : MonoBehaviour {
    public AudioClip bombSound;
    float size;
    float duration = 70f;
    float camSpeed;
    int counter;
    AudioSource audio;
 
    void Start() {
        audio = GetComponent<AudioSource>();
        audio.Stop();
        audio.Play();
        size = duration;
    }
 
    void Update(){
        counter++;
        // Multiplying by 60 makes the rate frame-rate independent.
        size -= (Time.deltaTime * 60 * 0.05f) ;
        if(size < 0){
            size = 0;
        }
        transform.localScale = new Vector3(size, size, 1f);
        if(size >= duration){
        }
    }
}
