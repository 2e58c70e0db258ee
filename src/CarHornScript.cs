/*
 * When a BikeHorn-tagged collider enters this trigger, it plays the horn sound if the volume is
 * above 0.2, shows the Inc text 7 units ahead of it and counts a close call.
 */
using UnityEngine;

public class CarHornScript : MonoBehaviour {

	public static int closecalls;
	
	public GameObject IncTextCar;
	public TextMesh Textcolor;
	public Color color;

	public static bool CheckHorn;

	// Use this for initialization
	void Start () {
		CheckHorn = false;
		// closecalls is shared by all instances, so each instance's Start resets it to 0.
		closecalls = 0;
		IncTextCar = GameObject.FindGameObjectWithTag("Inc");
		Textcolor = IncTextCar.GetComponent<TextMesh> ();
		
		color = Textcolor.color;
		// Alpha 0 hides the text until a horn trigger sets it to 1.
		color.a = 0;
		
		Textcolor.color = color;
	}

	// Update is called once per frame
	void Update () {
	}
	void OnTriggerEnter(Collider other) {
		if(other.gameObject.tag == "BikeHorn")
		{
			if(MainMenuPanelsScript.SoundVolume > 0.2f)
			{
				audio.Play ();
			}

			CheckHorn = true;
			IncTextCar.transform.position = other.gameObject.transform.position + new Vector3(0,0,7);
			color.a = 1;
			Textcolor.color = color;
			closecalls ++;		
		}
	}

}
