/*
 * Moves a police car that chases the bike. Its speed tracks the shared Translate.speed minus 0.2.
 * When that speed drops under 10 it falls back toward the LessSpeed object instead. Otherwise,
 * once the bike reaches z -20, it plays its siren once and closes in behind the bike. Three light
 * objects blink as two coroutines flip LightsCheck every half second.
 */
using UnityEngine;
using System.Collections;

public class PoliceCarTranslate : MonoBehaviour {

	bool lightscheck1 = false;

	public GameObject PoliceCarLight1,PoliceCarLight2, PoliceCarLight3; 
	public Transform T_bike;
	public GameObject bike;
	public bool SoundPlayed;
	public GameObject LessSpeed;
	public bool speedCheck;
	public float PoliceSpeed;
	
	float step;
	private bool LightsCheck = true;
	Vector3 target_Position;
	void Awake()
	{
		audio.Stop();
	}
	void Start () {
		speedCheck = false;
		LightsCheck = true;
		lightscheck1 = false;
		SoundPlayed = false;
	}
	
	void Update () {

	
		PoliceSpeed = Translate.speed - 0.2f;
		step = PoliceSpeed * Time.deltaTime;
		// The aim point sits 4.5 units behind the bike on z.
		target_Position = T_bike.position + new Vector3 (0, 0, -4.5f);

		if(Translate.speed < 10f){
			speedCheck = true;
			GetComponent<BoxCollider>().enabled = true;
			transform.position = Vector3.MoveTowards(transform.position,LessSpeed.transform.position , step + 0.08f);
		}
		else {
			speedCheck = false;
			GetComponent<BoxCollider>().enabled = false;

		}


		if(bike.transform.position.z >= -20f && !speedCheck){
			if (!SoundPlayed){
				audio.Play();
				SoundPlayed = true;
			}
			lightscheck1 = true;
			transform.position = Vector3.MoveTowards(transform.position,target_Position , step);
			transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.Euler(0,180,0), 2*Time.deltaTime);
			
		}




		// Each frame of this phase starts another coroutine, so LightsCheck flips 0.5 s after the
		// phase began.
		if(LightsCheck && lightscheck1)
		{
			PoliceCarLight1.SetActive(true);
			PoliceCarLight2.SetActive(true);
			PoliceCarLight3.SetActive(true);
			StartCoroutine(PoliceLightsOFF());
		}
		if(LightsCheck == false)
		{
			PoliceCarLight1.SetActive(false);
			PoliceCarLight2.SetActive(false);
			PoliceCarLight3.SetActive(false);
			StartCoroutine(PoliceLightsON());
			
		}
		
		
		
		if(collision.collideOnce){
		audio.Stop();}
	}
	IEnumerator PoliceLightsOFF()
	{
		yield return new WaitForSeconds(0.5f);
		LightsCheck=false;
		
	}
	
	IEnumerator PoliceLightsON()
	{
		yield return new WaitForSeconds(0.5f);
		LightsCheck=true;
		
	}
}
