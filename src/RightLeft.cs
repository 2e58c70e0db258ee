/*
 * Steers the bike sideways from device tilt and sets its lean and run animation speeds from the
 * shared Translate.speed. Update picks a sideways speed and clip speeds, then, when steering is
 * enabled, moves the bike and clamps x. FixedUpdate uses the same enabling conditions to pick
 * which clip plays.
 */
using UnityEngine;

public class RightLeft : MonoBehaviour {
	Vector3 accel;
	public float maxX = 9.5f;
	public float minX = -1.5f;
	Animation anim;
	public GameObject bike;
	float speed =10.0f;
	float filter = 4.0f;

	void Start(){
		accel = Input.acceleration;
		anim = GetComponent<Animation>();
	}
	void Update () {


		// Sideways speed rises by 2 for every 5 km/h from 25 up, so 42 km/h gives 18; at 70 or
		// more no branch matches and the last value stays.
		if(Translate.speed < 25){
			speed = 10;}
		if(Translate.speed >= 25 && Translate.speed < 30){
			speed = 12;}
		if(Translate.speed >= 30 && Translate.speed < 35){
			speed = 14;}
		if(Translate.speed >= 35 && Translate.speed < 40){
			speed = 16;}
		if(Translate.speed >= 40 && Translate.speed < 45){
			speed = 18;}
		if(Translate.speed >= 45 && Translate.speed < 50){
			speed = 20;}
		if(Translate.speed >= 50 && Translate.speed < 55){
			speed = 22;}
		if(Translate.speed >= 55 && Translate.speed < 60){
			speed = 24;}
		if(Translate.speed >= 60 && Translate.speed < 65){
			speed = 26;}
		if(Translate.speed >= 65 && Translate.speed < 70){
			speed = 28;}
		


		// A BikeInUse of 0 gets slower lean clips (0.4 to 0.55) than any other bike (1 to 1.3);
		// RUN speeds are the same in both.
		if(PlayerPrefs.GetInt("BikeInUse") == 0){
		if(Translate.speed <= 25)
		{
			anim["DriveLeft"].speed = 0.4f;
			anim["DriveRight"].speed = 0.4f;
			anim["RUN"].speed = 1f;
		}
		
		if(Translate.speed > 25 && Translate.speed <= 35)
		{
			anim["DriveLeft"].speed = 0.45f;
			anim["DriveRight"].speed = 0.45f;
			anim["RUN"].speed = 1.7f;
		}
		
		if(Translate.speed > 35 && Translate.speed <= 45)
		{
			anim["DriveLeft"].speed = 0.5f;
			anim["DriveRight"].speed = 0.5f;
			anim["RUN"].speed = 2.4f;
		}
		
		if(Translate.speed > 45)
		{
			anim["DriveLeft"].speed = 0.55f;
			anim["DriveRight"].speed = 0.55f;
			anim["RUN"].speed = 3f;
		}
		}
		else{
			if(Translate.speed <= 25)
			{
				anim["DriveLeft"].speed = 1f;
				anim["DriveRight"].speed = 1f;
				anim["RUN"].speed = 1f;
			}
			
			if(Translate.speed > 25 && Translate.speed <= 35)
			{
				anim["DriveLeft"].speed = 1.1f;
				anim["DriveRight"].speed = 1.1f;
				anim["RUN"].speed = 1.7f;
			}
			
			if(Translate.speed > 35 && Translate.speed <= 45)
			{
				anim["DriveLeft"].speed = 1.2f;
				anim["DriveRight"].speed = 1.2f;
				anim["RUN"].speed = 2.4f;
			}
			
			if(Translate.speed > 45)
			{
				anim["DriveLeft"].speed = 1.3f;
				anim["DriveRight"].speed = 1.3f;
				anim["RUN"].speed = 3f;
			}
		}
		
		if(collision.checkAnimation && (CountDown.check_count_over == true) && PlayerPrefs.GetInt("BikeControl") == 1){
			// Low-pass filter: each frame moves accel a fraction filter*deltaTime (about 0.064 at
			// 60 fps) toward the raw reading, smoothing out jitter.
			accel = Vector3.Lerp(accel, Input.acceleration, filter * Time.deltaTime);
			Vector3 movement = new Vector3(-accel.x ,  0 , 0);
			if (movement.sqrMagnitude > 1)
				movement.Normalize();
				this.transform.Translate(movement * speed * Time.deltaTime);

			Vector3 pos = transform.position;
			// Keeps the bike between minX and maxX after the move.
			pos.x = Mathf.Clamp(pos.x, minX, maxX);
			transform.position = pos;

		}
	}
	void FixedUpdate(){
		if(collision.checkAnimation && (CountDown.check_count_over == true) && PlayerPrefs.GetInt("BikeControl") == 1){
			if(!BrakeAcclScript.wheelieCheck)
			anim.CrossFade("RUN");
			
			// Tilt beyond ±0.15 replaces RUN with a lean clip, but only while x is inside (-1.3,
			// 9), a bit within the clamp range.
			if(Input.acceleration.x < -0.15f){
				if(transform.position.x < 9){{
						if(transform.position.x > -1.3f){
							anim.CrossFade("DriveLeft");
						}
					}
				}
			}
			else if(Input.acceleration.x > 0.15f){
				if(transform.position.x < 9){{
						if(transform.position.x > -1.3f){
							anim.CrossFade("DriveRight");
						}
					}
				}
			}
		}
	}
}
