/*
 * Switches between the bike camera and the police camera as the bike advances along z, then slides
 * the police camera toward the main camera's position once a delay has passed.
 */
using UnityEngine;
using System.Collections;

public class Camera1Script : MonoBehaviour
{
	public GameObject bike;
	public GameObject BikeCameraRef;
	public GameObject PolicecameraRef;
	public GameObject MaincameraRef;
	public float dist;
	private bool check_camera;
	private bool check_trans_police_cam = true;

	public static bool now_move_RL = false;
	// Use this for initialization
	void Start ()
	{
		check_camera = false;
		check_trans_police_cam = true;
		now_move_RL = false;
			
	}
	
	// Update is called once per frame
	void Update () {
		float step = 5f * Time.deltaTime;
		dist = Vector3.Distance(bike.transform.position,PolicecameraRef.transform.position);
		// Within 6 units, the police camera is attached to the bike and hidden; the z checks below
		// run afterwards in the same frame and can switch the cameras again.
		if(dist<6){
			check_trans_police_cam = false;
			PolicecameraRef.transform.parent = bike.transform;
			PolicecameraRef.SetActive(false);
			BikeCameraRef.SetActive(true);
		}
		if(bike.transform.position.z >= -28)
		{
			BikeCameraRef.SetActive(false);
			PolicecameraRef.SetActive(true);
		}
		if(bike.transform.position.z >= -14)
		{
			BikeCameraRef.SetActive(false); 
			// A new 0.7 s wait starts on each frame this branch runs, and the first one to finish
			// sets both flags.
			StartCoroutine(pleaseWait());
			if(check_camera && check_trans_police_cam)
			{
				// Moves at 5 units per second, and MoveTowards stops at the target without
				// overshooting.
				PolicecameraRef.transform.position = Vector3.MoveTowards(PolicecameraRef.transform.position,MaincameraRef.transform.position, step);
			}
			
		}
		
		
	}
	
	IEnumerator pleaseWait() {
		yield return new WaitForSeconds(0.7f);
		check_camera = true;
		now_move_RL = true;
	}
}
