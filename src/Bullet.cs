using UnityEngine;

public class Bullet : MonoBehaviour {
	private float startTime;
	// Use this for initialization
	void Start ()
	{
	 // The real-time clock keeps the 2 s life running even when timeScale is 0.
	 startTime = Time.realtimeSinceStartup;
	}
	
	// Update is called once per frame
	void Update ()
	{
		
		 if (Time.realtimeSinceStartup - startTime < 2.0f)
        {
            transform.Translate(new Vector3(0, 0, 1) * 0.8f * Time.deltaTime );
        }
        // After 2 sec has expired, destroy blt
        else
        {
            Destroy(gameObject);
        }
	}
}
