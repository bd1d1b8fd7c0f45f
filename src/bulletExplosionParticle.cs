using UnityEngine;

public class bulletExplosionParticle : MonoBehaviour {

  private float counter;
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
        counter += Time.deltaTime * 60;
        if (counter >= 20)
        {
            Destroy(gameObject);
        }
	}
}
