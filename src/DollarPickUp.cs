/*
 * Keeps four collectible dollar clones ahead of the object this is on and counts pickups. Start
 * places them 80, 140, 200 and 260 units past its z, each in one of three random lanes. Update
 * hides any clone more than 6 units behind and respawns every inactive one 52 units ahead in a new
 * random lane. OnTriggerEnter hides a touched "Dollar"-tagged object and raises the static
 * DollarCount, which Update shows in DollarText.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class DollarPickUp : MonoBehaviour {
	#region variables

	public Text DollarText;
	public GameObject Dollar;
	/// <summary>
	/// Static, so it is shared by all instances and readable from other classes; Start resets it to
	/// 0.
	/// </summary>
	public static int DollarCount;
	private GameObject temp;
	public int randDollarPosition;
	private float distance;
	private float BikeZ;
	public List<GameObject> Dollars = new List<GameObject>();
	public GameObject IncText;

	/// <summary>
	/// Set true on each pickup; within this class only Start sets it back to false.
	/// </summary>
	public static bool CheckCoinHit;

	#endregion variables
	
	#region functions
	// Use this for initialization
	void Start ()
	{
		CheckCoinHit = false;
		DollarCount = 0;
		distance = 80 ;
		BikeZ = transform.position.z;
		// Four passes, so Dollars holds indices 0..3, which Update reads directly.
		for(int i = 0; i <= 3; i ++)
		{
			// Range(1,4) with ints yields 1, 2 or 3, so one lane branch always runs.
			randDollarPosition = Random.Range(1,4);
			temp = (GameObject)Instantiate(Dollar);
			if(randDollarPosition == 1)
			{
				temp.transform.position = new Vector3(3.87f,-2.77f,BikeZ + distance);
			}
			else if(randDollarPosition == 2)
			{
				temp.transform.position = new Vector3(7.75f,-2.77f,BikeZ + distance);
			}
			else if(randDollarPosition == 3)
			{
				temp.transform.position = new Vector3(0.12f,-2.77f,BikeZ + distance);
			}
			temp.SetActive(true);
			distance = distance + 60;
			Dollars.Add(temp);
		}

	}
	
	// Update is called once per frame
	void Update () 
	{
		BikeZ = transform.position.z;
		if(BikeZ > (Dollars[0].transform.position.z + 6))
		{
			Dollars[0].SetActive(false);
		}
		if(BikeZ > (Dollars[1].transform.position.z + 6))
		{
			Dollars[1].SetActive(false);
		}
		if(BikeZ > (Dollars[2].transform.position.z + 6))
		{
			Dollars[2].SetActive(false);
		}
		if(BikeZ > (Dollars[3].transform.position.z + 6))
		{
			Dollars[3].SetActive(false);
		}
		for(int i = 0; i <= 3;i++)
		{
			if (Dollars[i].activeInHierarchy == false)
			{
				randDollarPosition = Random.Range(1,4);
				// A fixed distance, so every respawn sits at BikeZ + 52 rather than spreading out
				// like the Start layout.
				distance = 50;
				if(randDollarPosition == 1)
				{
					Dollars[i].transform.position = new Vector3(3.87f,-2.77f,BikeZ + distance + 2);
				}
				else if(randDollarPosition == 2)
				{
					Dollars[i].transform.position = new Vector3(7.75f,-2.77f,BikeZ + distance + 2);
				}
				else if(randDollarPosition == 3)
				{
					Dollars[i].transform.position = new Vector3(0.12f,-2.77f,BikeZ + distance + 2);
				}
				Dollars[i].SetActive(true);
			}
		}
		DollarText.text = DollarCount.ToString();
		if(DollarCount >= 10)
		{
		}
		if(DollarCount >= 50)
		{
		}
		if(DollarCount >= 100)
		{
		}
		if(DollarCount >= 500)
		{
		}
	}

	void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == "Dollar")
		{
			// Hiding a pooled coin here makes the next Update respawn it ahead of the bike.
			other.gameObject.SetActive(false);
			CheckCoinHit = true;
			// Moves IncText to the spot where the coin was collected before showing it.
			IncText.transform.position = other.gameObject.transform.position;
			IncText.SetActive(true);
			DollarCount ++;
		}
	}
	#endregion functions
}
