/*
 * Plays its audio from the start, then grows the object from zero by 60 units per second in x and
 * y and destroys it at 150, after about 2.5 seconds.
 */
using UnityEngine;

public class planetaExplosio2 : MonoBehaviour {
    public AudioClip bombSound;
    float size;
    float duration = 150f;
    float camSpeed;
    int counter;
    AudioSource audio;

    void Start() {
        audio = GetComponent<AudioSource>();
        audio.Stop();
        audio.Play();
    }

    void Update(){
        
        // size starts at 0 because it is never set before this.
        size += (Time.deltaTime * 60 * 1f) ;
        transform.localScale = new Vector3(size, size, 1f);
        if(size >= duration){
            
            Destroy(this.gameObject);
        }
    }
}
