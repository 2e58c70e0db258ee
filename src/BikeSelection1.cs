using UnityEngine;

public class BikeSelection1 : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Spins about local Y at 40 degrees per second (20 × 2).
		transform.Rotate (new Vector3(0, 20,0) * 2 * Time.deltaTime);
	}
}
