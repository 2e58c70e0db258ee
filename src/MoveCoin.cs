using UnityEngine;

public class MoveCoin : MonoBehaviour {
	

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (collision.checkAnimation && CountDown.check_count_over == true) {
			// Spins 300 degrees per second (20 × 15), only during play.
			transform.Rotate (new Vector3 (0, 0, 20) * 15 * Time.deltaTime);			
		}
	}
}
