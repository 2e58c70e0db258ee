/*
 * Drives the bike forward at the shared speed and counts distance in km for the speed and distance
 * labels.
 */
using UnityEngine;
using UnityEngine.UI;

public class Translate : MonoBehaviour {
	public static float speed = 8.00f;
	public Text SpeedText;
	public Text DistText;
	
	public static float dist;
	private float timeInHours;
	
	private float timer;
	
	private	float timerMax;
	// Use this for initialization
	void Start () {
		dist = 0;
		speed = 15.00f;
		timerMax = 1f;
	}
	
	// Update is called once per frame
	void Update () {

		if(PlayerPrefs.GetInt("BikeControl") == 2){
		timer += Time.deltaTime;
			// In BikeControl mode 2, speed gains 1 each second and stops at 60.
			if(timer >= timerMax){
				if(speed < 60.00f){
					speed ++;
					timerMax = 1;
				}
				timer = 0.0f;
			}

		}


		if((collision.checkAnimation == true) && (CountDown.check_count_over == true)) {
			// Converts seconds to hours, so 36 km/h for 1 s adds 0.01 km.
			timeInHours = Time.smoothDeltaTime/60/60;
			dist += speed *	timeInHours;
			Debug.Log(dist);
			
			this.transform.Translate(Vector3.forward * speed * Time.deltaTime);
			
			SpeedText.text = ((int)(speed)).ToString() + " Km/h";
			DistText.text = dist.ToString("F2")+"Km";
		}
		
	}
}
