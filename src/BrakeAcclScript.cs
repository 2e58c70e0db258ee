/*
 * Adjusts the shared Translate.speed once the countdown is over, with a small drag every frame in
 * control mode 1 and fixed steps when the Brake or Accl button is pressed.
 */
using UnityEngine;

public class BrakeAcclScript : MonoBehaviour {

	public Light BrakeLight;
	public static bool wheelieCheck;

	// Use this for initialization
	void Start () {
	
		wheelieCheck = false;
	}
	// Update is called once per frame
	void Update () 
	{
		// Drag applies only in control mode 1, outside pause or quit, and only while speed is
		// above 15; at 0.05 per frame its rate depends on frame rate.
		if(CountDown.check_count_over && !GameControlScript.checkforQuit && !GameControlScript.checkforPause && PlayerPrefs.GetInt("BikeControl") == 1 && Translate.speed > 15)
		{
			Translate.speed -= 0.05f;
		}
	}


	void OnEnable() {
		EasyButton.On_ButtonPress += On_ButtonPress;
		EasyButton.On_ButtonPress += On_ButtonPressAccl;

	}

	void OnDisable() {
		EasyButton.On_ButtonPress -= On_ButtonPress;
		EasyButton.On_ButtonPress -= On_ButtonPressAccl;
	}

	void OnDestroy() {
		// Removing handlers that OnDisable already removed does nothing.
		EasyButton.On_ButtonPress -= On_ButtonPress;
		EasyButton.On_ButtonPress -= On_ButtonPressAccl;
	}
	
	//	#ButtonPress

	void On_ButtonPress ( string buttonName){
		//BreakBTN
		if(buttonName == "Brake" && collision.checkAnimation && CountDown.check_count_over)
		{
			// The check comes before the step, so speed can end just below 15; for example, 15.1
			// becomes 14.8.
			if(Translate.speed > 15f)
				Translate.speed -= 0.3f;
		}
	}
		void On_ButtonPressAccl (string buttonName){
			//AcclBTN
			if(buttonName == "Accl" && collision.checkAnimation && CountDown.check_count_over)
			{
				// Likewise, 59.9 becomes 60.1.
				if(Translate.speed < 60f)
					Translate.speed += 0.2f;
			}

	}
}
