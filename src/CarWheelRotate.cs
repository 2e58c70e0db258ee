using UnityEngine;

public class CarWheelRotate : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(collision.checkAnimation && CountDown.check_count_over)
			transform.Rotate( new Vector3(-20,0,0) * 15 * Time.deltaTime);
	}
}
