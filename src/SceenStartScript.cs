using UnityEngine;

public class SceenStartScript : MonoBehaviour {
	
	public GameObject StartScreen;
	public GameObject bikeRef;
	private bool check = true;

	// Use this for initialization
	void Start () {
		
		check = true;
		
	}
	
	// Update is called once per frame
	void Update () {
		
		if(bikeRef.transform.position.z >= 0f && check == true){
			Destroy(StartScreen);
			check = false;
		}
	}
}
