/*
 * Builds an endless road from reused platform instances laid end to end along z and scatters
 * pooled traffic cars on them. Start creates one inactive copy of each of the six car prefabs,
 * chains four platforms and places the first cars. Update inserts a special platform on a random
 * timer, moves the rearmost platform to the front once the bike passes it, respawns idle cars on
 * the fourth platform and hides cars the bike has passed. PrerandPoint and PrerandCar carry the
 * last lane and car picked between calls, so the same one is not chosen twice in a row.
 */
using UnityEngine;
using System.Collections.Generic;

public class TestClone : MonoBehaviour {

		public GameObject car1,car2,car3,car4,Bus,Truck;
		public GameObject E1;
		public GameObject E2;
		public GameObject E4,E4New;
		public GameObject MoverRef;
	public bool SoundPlayed;

		private GameObject temp ,tempE4, tempCar;
		public List<GameObject> Env = new List<GameObject>();
		public List<GameObject> platforms = new List<GameObject>();
		public List<GameObject> CarsPool = new List<GameObject>();
		public List<GameObject> Cars_Hurdle = new List<GameObject>();
		public float DistanceToRecycle = 40.0f;

		private float timer;
		private	float timerMax;

		Transform ChildSpwanPoint;
		int PrerandPoint = 10;
		int PrerandCar = 10;
		int randPoint;
		int randCar;
		float SpwPointZ, SpwPointX;
		int CountCars;
		float bikeZ;
		int randomE4Check;
	// Use this for initialization
	void Start () {

		SoundPlayed = false;
		bikeZ = MoverRef.transform.position.z;
		PrerandPoint = 10;
		PrerandCar = 10;
		randPoint = 0;
		randCar = 0;
		SpwPointZ = 0;
		SpwPointX = 0;
		Env.Add(E1);
		Env.Add(E2);
		Env.Add(E4);
		Env.Add(E4New);
		Cars_Hurdle.Add(car1);
		Cars_Hurdle.Add(car2);
		Cars_Hurdle.Add(car3);
		Cars_Hurdle.Add(car4);
		Cars_Hurdle.Add(Bus);
		Cars_Hurdle.Add(Truck);
		
		// Integer Random.Range excludes the upper bound, so the first special platform comes after
		// 15 to 24 s.
		timerMax = Random.Range(15,25);
				
		// Range(2,5) gives 2, 3 or 4; halved, this is 1 twice as often as 2, picking Env[2] or
		// Env[3].
		randomE4Check = Random.Range(2,5);
		randomE4Check = randomE4Check/2;
		
		// CarsPool indices 0 to 5 follow the order of Cars_Hurdle.
		for(int i = 0; i <= 5; i ++){
			tempCar = (GameObject)Instantiate(Cars_Hurdle[i]);
			tempCar.SetActive(false);
			CarsPool.Add(tempCar);
		}
		
		for(int x = 0; x <= 3; x ++){
			if(x<2)
			{
			temp = (GameObject)Instantiate(Env[x]);
			temp.SetActive(true);
			}
			else if(x == 2){
			temp = (GameObject)Instantiate(Env[0]);
			temp.SetActive(true);
			}
			else if(x == 3){
			temp = (GameObject)Instantiate(Env[1]);
			temp.SetActive(true);
			}
			
			Vector3 spawnPoint;
			spawnPoint = new Vector3();
			
			if(platforms.Count > 0)
			{
				spawnPoint = platforms[platforms.Count - 1].transform.position;
				// Each platform is placed half its own length past half the previous one's, at
				// 30.5 per unit of z scale; four platforms of scale 1 land at z 0, 61, 122 and
				// 183.
				spawnPoint.z += (platforms[platforms.Count - 1].transform.localScale.z * 30.5f);

				spawnPoint.z += (temp.transform.localScale.z * 30.5f);
			}
			
			temp.transform.position = spawnPoint;
			platforms.Add(temp);

			
		}
		// The first call uses CountCars 0 and puts one car on platforms[0]; the second, with
		// CountCars 1, puts two cars on platforms[1].
		SelectSpwanPoint ();
		SelectSpwanPoint();

	}
	
	// Update is called once per frame
	void Update () {

		bikeZ = MoverRef.transform.position.z;
		timer += Time.deltaTime;
		
		if (timer >= timerMax){
			if(randomE4Check == 1)
			{
				tempE4 = (GameObject)Instantiate(Env[2]);
				tempE4.SetActive(true);
			}
			if(randomE4Check == 2)
			{
				tempE4 = (GameObject)Instantiate(Env[3]);
				tempE4.SetActive(true);
			}
			Vector3 spawnPoint;
			spawnPoint = new Vector3();
			if(platforms.Count > 0)
			{
				spawnPoint = platforms[platforms.Count - 1].transform.position;
				spawnPoint.z += (platforms[platforms.Count - 1].transform.localScale.z * 30.5f);
				spawnPoint.z += (tempE4.transform.localScale.z * 30.5f);
			}
			
			tempE4.transform.position = spawnPoint;
			platforms.Add(tempE4);
			
			timerMax = Random.Range(25,35);

			randomE4Check = Random.Range(2,5);
			randomE4Check = randomE4Check/2;
			

			timer = 0.0f;
		}
		
		// Instantiate names copies with a "(Clone)" suffix, which the name check below relies on;
		// those special platforms are destroyed, and the rest move to the front.
		if (platforms[0].transform.position.z + DistanceToRecycle < bikeZ)
		{
			GameObject toRecycle = platforms[0];
			if (toRecycle.name == "E4New(Clone)" || toRecycle.name == "Bridge(Clone)"){
				platforms.Remove(toRecycle);
				Destroy(toRecycle);
			}
			else{
				
				platforms.Remove(toRecycle);
				
				Vector3 platformPoint;
				
				platformPoint = new Vector3();
				
				if (platforms.Count > 0)
				{
					platformPoint = platforms[platforms.Count - 1].transform.position;
					platformPoint.z += (platforms[platforms.Count - 1].transform.localScale.z * 30.5f);
					platformPoint.z += (toRecycle.transform.localScale.z * 30.5f);
				}
				
				toRecycle.transform.position = platformPoint;
				platforms.Add(toRecycle);

			}
			// Every car that is currently hidden is respawned on platforms[3].
			for(int i =0; i <= 5;i++)
			{
				if(!CarsPool[i].activeInHierarchy)
				{
					SpwanOnE3(CarsPool[i]);
				}
			}
		}


		if(bikeZ > -40f && !SoundPlayed){
			audio.Play();
			SoundPlayed = true;
		}
		if(!collision.checkAnimation){
			audio.Stop();
		}
		
		// A car is hidden once the bike is 6 units past it, freeing it for the next respawn.
		if(bikeZ > CarsPool[0].transform.position.z +6)
		{
			CarsPool[0].SetActive(false);
		}
		if(bikeZ > CarsPool[1].transform.position.z +6)
		{
			CarsPool[1].SetActive(false);
		}
		if(bikeZ > CarsPool[2].transform.position.z +6)
		{
			CarsPool[2].SetActive(false);
		}
		if(bikeZ > CarsPool[3].transform.position.z +6)
		{
			CarsPool[3].SetActive(false);
		}
		if(bikeZ > CarsPool[4].transform.position.z +6)
		{
			CarsPool[4].SetActive(false);
		}
		if(bikeZ > CarsPool[5].transform.position.z +6)
		{
			CarsPool[5].SetActive(false);
		}

		
	}
	/// <summary>
	/// Spawns CountCars+1 cars on platforms[CountCars], then advances CountCars; resetting
	/// PrerandPoint to 10 lets the next call's first lane be any lane.
	/// </summary>
	void SelectSpwanPoint(){
		
		for(int i =0; i <= CountCars;i++){

			// Range(2,9) halved gives a lane from 1 to 4; the loop redraws until it differs from
			// the previous lane.
			randPoint = Random.Range(2,9);
			randPoint = randPoint/2;
			while(true){
				if(PrerandPoint != randPoint){
					PrerandPoint = randPoint;
					if(randPoint == 1){
						ChildSpwanPoint = platforms[CountCars].transform.FindChild("SpwanPoint1");
					}
					if(randPoint == 2){
						ChildSpwanPoint = platforms[CountCars].transform.FindChild("SpwanPoint2");
					}
					if(randPoint == 3){
						ChildSpwanPoint = platforms[CountCars].transform.FindChild("SpwanPoint3");
					}
					if(randPoint == 4){
						ChildSpwanPoint = platforms[CountCars].transform.FindChild("SpwanPoint4");
					}
					break;
				}
				else{
					randPoint = Random.Range(2,9);
					randPoint = randPoint/2;
				}
			}
			
			SelectCartoSpwan();
		}
		
		CountCars++;
		PrerandPoint = 10;
	}
	
	void SelectCartoSpwan(){

		SpwPointX = ChildSpwanPoint.transform.position.x;
		SpwPointZ = ChildSpwanPoint.transform.position.z;
		
		// Range(2,13) halved gives 1 to 6, mapped to CarsPool[0..5]; a car that is already active
		// is moved to the new point.
		randCar = Random.Range(2,13);
		randCar = randCar/2;
		
		while(true){
			if(PrerandCar != randCar){
				PrerandCar = randCar;
				if(randCar == 1){
				// All cars spawn at a fixed height of -3.097.
				CarsPool[0].transform.position = new Vector3 (SpwPointX, -3.097f , SpwPointZ);
				CarsPool[0].SetActive(true);
				}
				if(randCar == 2){
				CarsPool[1].transform.position = new Vector3 (SpwPointX, -3.097f , SpwPointZ);
				CarsPool[1].SetActive(true);
				}
				if(randCar == 3){
				CarsPool[2].transform.position = new Vector3 (SpwPointX, -3.097f , SpwPointZ);
				CarsPool[2].SetActive(true);
				}
				if(randCar == 4){
				CarsPool[3].transform.position = new Vector3 (SpwPointX, -3.097f , SpwPointZ);
				CarsPool[3].SetActive(true);
				}
				if(randCar == 5){
				CarsPool[4].transform.position = new Vector3 (SpwPointX, -3.097f , SpwPointZ);
				CarsPool[4].SetActive(true);
				}
				if(randCar == 6){
				CarsPool[5].transform.position = new Vector3 (SpwPointX, -3.097f , SpwPointZ);
				CarsPool[5].SetActive(true);
				}

				break;
			}
			else{
				randCar = Random.Range(2,13);
				randCar = randCar/2;
			}
		}
	}
	
	/// <summary>
	/// Places one pooled car on a lane of platforms[3], chosen as in SelectSpwanPoint and not equal
	/// to the last lane.
	/// </summary>
	void SpwanOnE3(GameObject toSpwan){
		
		randPoint = Random.Range(2,9);
		randPoint = randPoint/2;

		while(true){
			if(PrerandPoint != randPoint){
			PrerandPoint = randPoint;
			if(randPoint == 1){	
					ChildSpwanPoint = platforms[3].transform.FindChild("SpwanPoint1");
				}
				if(randPoint == 2){
					ChildSpwanPoint = platforms[3].transform.FindChild("SpwanPoint2");
				}
				if(randPoint == 3){
					ChildSpwanPoint = platforms[3].transform.FindChild("SpwanPoint3");
				}
				if(randPoint == 4){
					ChildSpwanPoint = platforms[3].transform.FindChild("SpwanPoint4");
				}
				break;
			}
			else{
				randPoint = Random.Range(2,9);
				randPoint = randPoint/2;
			}
		}
		
		SpwPointX = ChildSpwanPoint.transform.position.x;
		SpwPointZ = ChildSpwanPoint.transform.position.z;
		
		toSpwan.transform.position = new Vector3 (SpwPointX, -3.097f , SpwPointZ);
		toSpwan.SetActive(true);
	}
}
