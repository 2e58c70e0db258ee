/*
 * Keeps six traffic hurdles cycling ahead of the bike on a lane road. Start clones six prefabs
 * into Cars_Hurdle at fixed lane x values and staggered z offsets past the bike, rolling a fresh
 * prefab choice for each slot. Update hides any hurdle the bike has passed by more than 10 units.
 * In the same frame it moves every inactive hurdle to the z of the hurdle before it in the list
 * plus a random gap and reactivates it, so the list works as a ring where index 0 follows index 5.
 * It also starts the attached audio once and stops it while collision.checkAnimation is false.
 */
using UnityEngine;
using System.Collections.Generic;

public class DestroyCar : MonoBehaviour {

	public GameObject car1,car2,car3,car4,Bus,Truck;
	public GameObject bikeRef;
	private float bikeZ;
	/// <summary>
	/// Snapshots of the z of Cars_Hurdle[0..5], taken at the top of each Update before any
	/// recycling, so a hurdle recycled this frame is placed relative to where its predecessor was
	/// when the frame began.
	/// </summary>
	private float car1Z,car2Z,car3Z,car4Z,car5Z,car6Z;
	/// <summary>
	/// After the roll and halving this is always 1..6: Random.Range(2,13) yields 2..12, and integer
	/// division maps 5 to 2 and 12 to 6, so 6 comes up half as often as each other value.
	/// </summary>
	private int randomHurdle;
	/// <summary>
	/// Also 1..3 after halving: Range(2,7) gives 2..6, so 2 and 3 map to 1, 4 and 5 map to 2, and
	/// only 6 maps to 3.
	/// </summary>
	private int randomPosition;
	/// <summary>
	/// Gap added to a z: Start rolls 20..29, and Update re-rolls 10..19 at the end of every frame.
	/// </summary>
	private int dist;
	public bool SoundPlayed;

    private GameObject temp;
	public List<GameObject> Cars_Hurdle = new List<GameObject>();
	
	// Use this for initialization
	void Start ()
	{
		SoundPlayed = false;
		// bikeRef must be assigned, because every z placed in Start is offset from this snapshot.
		bikeZ = bikeRef.transform.position.z;
		randomHurdle = Random.Range(2,13);
		randomHurdle = randomHurdle/2;
		randomPosition = Random.Range(2,7);
		randomPosition = randomPosition/2;
		// Example: bikeZ 0 and dist 25 put the six hurdles at z 65, 75, 85, 98, 105 and 115.
		dist = Random.Range(20,30);
		// Exactly six passes, so Cars_Hurdle ends with six entries, which Update indexes 0 through
		// 5 without checks.
		for (int i = 0; i <= 5; i ++) 
		{
			if (i == 0) 
			{
				// Pairs of roll values share a prefab, so the 1..6 roll picks among three prefabs
				// per slot; every roll matches one branch, so temp is always set for this slot.
				if (randomHurdle == 1 || randomHurdle == 2) 
				{
					temp = (GameObject)Instantiate(car1,new Vector3(0.77f,-3.09f,(bikeZ + dist + 40)),Quaternion.identity);
					// Turns the clone half round on the Y axis; the car4 branches skip this turn.
					temp.transform.Rotate(new Vector3(0,180,0));
					temp.SetActive(true);
				}
				else if (randomHurdle == 3 || randomHurdle == 4) 
				{
					temp = (GameObject)Instantiate(car2,new Vector3(0.77f,-3.09f,(bikeZ + dist + 40)),Quaternion.identity);
					temp.transform.Rotate(new Vector3(0,180,0));
					temp.SetActive(true);
				}
				else if (randomHurdle == 5 || randomHurdle == 6) 
				{
					temp = (GameObject)Instantiate(Truck,new Vector3(0.77f,-3.09f,(bikeZ + dist + 40)),Quaternion.identity);
					temp.transform.Rotate(new Vector3(0,180,0));
					temp.SetActive(true);
				}
			}
			if (i == 1) 
			{
				if (randomHurdle == 1 || randomHurdle == 2) 
				{
					temp = (GameObject)Instantiate(car3,new Vector3(7.37f,-3.09f,(bikeZ + dist + 50)),Quaternion.identity);
					temp.transform.Rotate(new Vector3(0,180,0));
					temp.SetActive(true);
				}
				else if (randomHurdle == 3 || randomHurdle == 4) 
				{
					temp = (GameObject)Instantiate(car4,new Vector3(7.37f,-3.09f,(bikeZ + dist + 50)),Quaternion.identity);
					temp.SetActive(true);
				}
				else if (randomHurdle == 5 || randomHurdle == 6) 
				{
					temp = (GameObject)Instantiate(car1,new Vector3(7.37f,-3.09f,(bikeZ + dist + 50)),Quaternion.identity);
					temp.transform.Rotate(new Vector3(0,180,0));
					temp.SetActive(true);
				}
			}
			if (i == 2) 
			{
				if (randomHurdle == 1 || randomHurdle == 2) 
				{
					temp = (GameObject)Instantiate(car2,new Vector3(3.53f,-3.09f,(bikeZ + dist + 60)),Quaternion.identity);
					temp.transform.Rotate(new Vector3(0,180,0));
					temp.SetActive(true);
				}
				else if (randomHurdle == 3 || randomHurdle == 4) 
				{
					temp = (GameObject)Instantiate(Bus,new Vector3(3.53f,-3.09f,(bikeZ + dist + 60)),Quaternion.identity);
					temp.transform.Rotate(new Vector3(0,180,0));
					temp.SetActive(true);
				}
				else if (randomHurdle == 5 || randomHurdle == 6) 
				{
					temp = (GameObject)Instantiate(car1,new Vector3(3.53f,-3.09f,(bikeZ + dist + 60)),Quaternion.identity);
					temp.transform.Rotate(new Vector3(0,180,0));
					temp.SetActive(true);
				}
			}
			if (i == 3) 
			{
				if (randomHurdle == 1 || randomHurdle == 2) 
				{
					temp = (GameObject)Instantiate(car2,new Vector3(0.77f,-3.09f,(bikeZ + dist + 73)),Quaternion.identity);
					temp.transform.Rotate(new Vector3(0,180,0));
					temp.SetActive(true);
				}
				else if (randomHurdle == 3 || randomHurdle == 4) 
				{
					temp = (GameObject)Instantiate(car4,new Vector3(0.77f,-3.09f,(bikeZ + dist + 73)),Quaternion.identity);
					temp.SetActive(true);
				}
				else if (randomHurdle == 5 || randomHurdle == 6) 
				{
					temp = (GameObject)Instantiate(car3,new Vector3(0.77f,-3.09f,(bikeZ + dist + 73)),Quaternion.identity);
					temp.transform.Rotate(new Vector3(0,180,0));
					temp.SetActive(true);
				}
			}
			if (i == 4) 
			{
				if (randomHurdle == 1 || randomHurdle == 2) 
				{
					temp = (GameObject)Instantiate(Bus,new Vector3(7.37f,-3.09f,(bikeZ + dist + 80)),Quaternion.identity);
					temp.transform.Rotate(new Vector3(0,180,0));
					temp.SetActive(true);
				}
				else if (randomHurdle == 3 || randomHurdle == 4) 
				{
					temp = (GameObject)Instantiate(car1,new Vector3(7.37f,-3.09f,(bikeZ + dist + 80)),Quaternion.identity);
					temp.transform.Rotate(new Vector3(0,180,0));
					temp.SetActive(true);
				}
				else if (randomHurdle == 5 || randomHurdle == 6) 
				{
					temp = (GameObject)Instantiate(car4,new Vector3(7.37f,-3.09f,(bikeZ + dist + 80)),Quaternion.identity);
					temp.SetActive(true);
				}
			}
			if (i == 5) 
			{
				if (randomHurdle == 1 || randomHurdle == 2) 
				{
					temp = (GameObject)Instantiate(Truck,new Vector3(4.51f,-3.09f,(bikeZ + dist + 90)),Quaternion.identity);
					temp.transform.Rotate(new Vector3(0,180,0));
					temp.SetActive(true);
				}
				else if (randomHurdle == 3 || randomHurdle == 4) 
				{
					temp = (GameObject)Instantiate(car1,new Vector3(4.51f,-3.09f,(bikeZ + dist + 90)),Quaternion.identity);
					temp.transform.Rotate(new Vector3(0,180,0));
					temp.SetActive(true);
				}
				else if (randomHurdle == 5 || randomHurdle == 6) 
				{
					temp = (GameObject)Instantiate(car4,new Vector3(4.51f,-3.09f,(bikeZ + dist + 90)),Quaternion.identity);
					temp.SetActive(true);
				}
			}
			// Fresh roll for the next slot, so each slot's prefab choice is independent of the
			// last.
			randomHurdle = Random.Range(2,13);
			randomHurdle = randomHurdle/2;
			// List order is spawn order, and Update relies on it to chain each hurdle's position
			// to the one before it.
			Cars_Hurdle.Add(temp);
		}
	}

	void Update ()
	{
		bikeZ = bikeRef.transform.position.z;
		car1Z = Cars_Hurdle[0].transform.position.z;
		car2Z = Cars_Hurdle[1].transform.position.z;
		car3Z = Cars_Hurdle[2].transform.position.z;
		car4Z = Cars_Hurdle[3].transform.position.z;
		car5Z = Cars_Hurdle[4].transform.position.z;
		car6Z = Cars_Hurdle[5].transform.position.z;

		// The -40 threshold together with SoundPlayed makes Play happen at most once per instance
		// of this component.
		if(bikeZ > -40 && !SoundPlayed)
		{
			audio.Play();
			SoundPlayed = true;
		}
		// Checked every frame, so Stop is called repeatedly while the flag is false, and it cuts
		// off the audio started above.
		if(collision.checkAnimation == false)
		{
			audio.Stop();
		}

		// A hurdle counts as passed once the bike is more than 10 units beyond it; a hurdle at z
		// 65 goes inactive when bikeZ exceeds 75.
		if(bikeZ > Cars_Hurdle[0].transform.position.z + 10)
		{
			Cars_Hurdle[0].SetActive(false);
		}
		if(bikeZ > Cars_Hurdle[1].transform.position.z + 10)
		{
			Cars_Hurdle[1].SetActive(false);
		}
		if(bikeZ > Cars_Hurdle[2].transform.position.z + 10)
		{
			Cars_Hurdle[2].SetActive(false);
		}
		if(bikeZ > Cars_Hurdle[3].transform.position.z + 10)
		{
			Cars_Hurdle[3].SetActive(false);
		}
		if(bikeZ > Cars_Hurdle[4].transform.position.z + 10)
		{
			Cars_Hurdle[4].SetActive(false);
		}
		if(bikeZ > Cars_Hurdle[5].transform.position.z + 10)
		{
			Cars_Hurdle[5].SetActive(false);
		}
		// Any inactive hurdle is recycled here, whether it was hidden just above or elsewhere, and
		// it reappears in the same frame. Index 0 goes after index 5's snapshot z, which closes
		// the ring: with car6Z 115 and dist 15 it moves to z 130.
		if (Cars_Hurdle[0].activeInHierarchy == false)
		{
			// randomPosition picks between two fixed lanes for each slot, and the value that
			// selects the first lane differs per slot (1, 2 or 3).
			if(randomPosition == 1)
			{
				Cars_Hurdle[0].transform.position = new Vector3(7.37f,-3.09f,car6Z + dist);
				Cars_Hurdle[0].SetActive(true);
			}
			else
			{
				Cars_Hurdle[0].transform.position = new Vector3(0.77f,-3.09f,car6Z + dist);
				Cars_Hurdle[0].SetActive(true);
			}
		}
		// Each later slot chains off the slot before it, here car1Z for index 1.
		if (Cars_Hurdle[1].activeInHierarchy == false)
		{
			if(randomPosition == 2)
			{
				Cars_Hurdle[1].transform.position = new Vector3(3.53f,-3.09f,car1Z + dist);
				Cars_Hurdle[1].SetActive(true);
			}
			else
			{
				Cars_Hurdle[1].transform.position = new Vector3(7.37f,-3.09f,car1Z + dist);
				Cars_Hurdle[1].SetActive(true);
			}
		}
		if (Cars_Hurdle[2].activeInHierarchy == false)
		{
			if(randomPosition == 3)
			{
				Cars_Hurdle[2].transform.position = new Vector3(0.77f,-3.09f,car2Z + dist);
				Cars_Hurdle[2].SetActive(true);
			}
			else
			{
				Cars_Hurdle[2].transform.position = new Vector3(3.53f,-3.09f,car2Z + dist);
				Cars_Hurdle[2].SetActive(true);
			}
		}
		if (Cars_Hurdle[3].activeInHierarchy == false)
		{
			if(randomPosition == 1)
			{
				Cars_Hurdle[3].transform.position = new Vector3(7.37f,-3.09f,car3Z + dist);
				Cars_Hurdle[3].SetActive(true);
			}
			else
			{
				Cars_Hurdle[3].transform.position = new Vector3(0.77f,-3.09f,car3Z + dist);
				Cars_Hurdle[3].SetActive(true);
			}
		}
		if (Cars_Hurdle[4].activeInHierarchy == false)
		{
			if(randomPosition == 2)
			{
				Cars_Hurdle[4].transform.position = new Vector3(4.51f,-3.09f,car4Z + dist);
				Cars_Hurdle[4].SetActive(true);
			}
			else
			{
				Cars_Hurdle[4].transform.position = new Vector3(7.37f,-3.09f,car4Z + dist);
				Cars_Hurdle[4].SetActive(true);
			}
		}
		if (Cars_Hurdle[5].activeInHierarchy == false)
		{
			if(randomPosition == 3)
			{
				Cars_Hurdle[5].transform.position = new Vector3(0.77f,-3.09f,car5Z + dist);
				Cars_Hurdle[5].SetActive(true);
			}
			else
			{
				Cars_Hurdle[5].transform.position = new Vector3(4.51f,-3.09f,car5Z + dist);
				Cars_Hurdle[5].SetActive(true);
			}
		}
		// Re-rolled only after all recycling, so hurdles recycled in the same frame share one lane
		// roll and one gap, while the next frame's recycles use new values.
		randomPosition = Random.Range(2,7);
		randomPosition = randomPosition/2;
		dist = Random.Range(10,20);

	}//update
}
