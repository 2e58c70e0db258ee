using UnityEngine;

public class BikeSelection : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Spins about local Z at 40 degrees per second (20 × 2).
		transform.Rotate (new Vector3(0, 0,20) * 2 * Time.deltaTime);
	}
}
