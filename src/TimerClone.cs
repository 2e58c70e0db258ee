/*
 * Loops a road of platform copies along z, without traffic. Start chains four copies (E1, E2, E1,
 * E2). Update appends an E4 copy after 15 to 24 s at first and every 25 to 34 s after that. It
 * also moves the rearmost platform to the front once MoverRef passes it by DistanceToRecycle.
 */
using UnityEngine;
using System.Collections.Generic;

public class TimerClone : MonoBehaviour {
	
	public GameObject E1;
	public GameObject E2;
	public GameObject E4;
	
	public GameObject MoverRef;
	private GameObject temp;
	private GameObject tempE4;

	public float DistanceToRecycle;
	public List<GameObject> Env = new List<GameObject>();
	public List<GameObject> platforms = new List<GameObject>();
	
	private float timer;
	
	private	float timerMax;
	
	// Use this for initialization
	void Start () {
		
		Env.Add(E1);
		
		Env.Add(E2);
		
		Env.Add(E4);
		
		timerMax = Random.Range(15,25);
		
		for(int i = 0; i <= 3; i ++){
			if(i<2)
			{
			temp = (GameObject)Instantiate(Env[i]);
			temp.SetActive(true);
			}
			else if(i == 2){
			temp = (GameObject)Instantiate(Env[0]);
			temp.SetActive(true);
			}
			else if(i == 3){
			temp = (GameObject)Instantiate(Env[1]);
			temp.SetActive(true);
			}
			
			Vector3 spawnPoint;
			spawnPoint = new Vector3();
			
			if(platforms.Count > 0)
			{
				spawnPoint = platforms[platforms.Count - 1].transform.position;
				spawnPoint.z += (platforms[platforms.Count - 1].transform.localScale.z * 24.48f);
				// Spacing uses 24.48 per unit of z scale on each side, so two scale-1 platforms
				// sit 48.96 apart.
				spawnPoint.z += (temp.transform.localScale.z * 24.48f);
			}
			
			temp.transform.position = spawnPoint;
			platforms.Add(temp);

			
		}			

	}
	
	// Update is called once per frame
	void Update () {
		timer += Time.deltaTime;
		
		if (timer >= timerMax){
			
			tempE4 = (GameObject)Instantiate(Env[2]);
			tempE4.SetActive(true);
			
			Vector3 spawnPoint;
			
			spawnPoint = new Vector3();
			
			if(platforms.Count > 0)
			{
				spawnPoint = platforms[platforms.Count - 1].transform.position;
				spawnPoint.z += (platforms[platforms.Count - 1].transform.localScale.z * 24.48f);
				spawnPoint.z += (tempE4.transform.localScale.z * 24.48f);
			}
			
			tempE4.transform.position = spawnPoint;
			platforms.Add(tempE4);
			
			timerMax = Random.Range(25,35);
			

			timer = 0.0f;
		}
		
		
		// Only the front platform is checked, so at most one platform is recycled per frame.
		if (platforms[0].transform.position.z + DistanceToRecycle < MoverRef.transform.position.z)
		{
			GameObject toRecycle = platforms[0];
			// E4 copies are destroyed rather than moved, since Update adds fresh ones on its
			// timer.
			if (toRecycle.name == "E4(Clone)"){
				platforms.Remove(toRecycle);
				Destroy(toRecycle);
			}
			else{
			
			platforms.Remove(toRecycle);
			
			Vector3 platformPoint;
			
			platformPoint = new Vector3();
			
			if (platforms.Count > 0)
			{
				// With the front removed, the list's last entry is the current far end of the
				// road.
				platformPoint = platforms[platforms.Count - 1].transform.position;
				platformPoint.z += (platforms[platforms.Count - 1].transform.localScale.z * 24.48f);
				platformPoint.z += (toRecycle.transform.localScale.z * 24.48f);
			}
			
			toRecycle.transform.position = platformPoint;
			platforms.Add(toRecycle);
			}
		}
		
	}
	

}
