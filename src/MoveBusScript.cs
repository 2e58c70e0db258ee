/*
 * Once the bike is between 10 and 40 units from Bus, activates the one vehicle picked in Start and
 * moves it toward BusMovePoint or BusMovePoint1 at 5 units per second.
 */
using UnityEngine;

public class MoveBusScript : MonoBehaviour {

	public float dist;
	public GameObject Bus,Truck;
	public GameObject Bike;
	public GameObject Bus1,Truck1;
	public GameObject BusMovePoint,BusMovePoint1;
	private int randomBusSelect;

	// Use this for initialization
	void Start ()
	{
		// Replaces any Inspector value with the object tagged "Bike".
		Bike = GameObject.FindGameObjectWithTag("Bike");
		// Halving 2..8 gives 1..4: 2 and 3 map to 1, 4 and 5 to 2, 6 and 7 to 3, and only 8 to 4,
		// so Truck1 is picked half as often as each other vehicle.
		randomBusSelect = Random.Range(2,9);
		randomBusSelect = randomBusSelect/2;
	}
	
	// Update is called once per frame
	void Update () 
	{
		float step = 5 * Time.deltaTime;
		// Distance is always measured to Bus, even when another vehicle is the one moving.
		dist = Vector3.Distance(Bike.transform.position,Bus.transform.position);
		if (dist < 40 && dist > 10)
		{
			if(randomBusSelect == 1)
			{
				Bus.SetActive(true);
				// MoveTowards advances at most step per frame and stops at the target without
				// overshooting.
				Bus.transform.position = Vector3.MoveTowards (Bus.transform.position, BusMovePoint.transform.position, step);
			}
			else if(randomBusSelect == 2)
			{
				Truck.SetActive(true);
				Truck.transform.position = Vector3.MoveTowards (Truck.transform.position, BusMovePoint.transform.position, step);
			}
			else if(randomBusSelect == 3)
			{
				Bus1.SetActive(true);
				Bus1.transform.position = Vector3.MoveTowards (Bus1.transform.position, BusMovePoint1.transform.position, step);
			}
			else if(randomBusSelect == 4)
			{
				Truck1.SetActive(true);
				Truck1.transform.position = Vector3.MoveTowards (Truck1.transform.position, BusMovePoint1.transform.position, step);
			}
		}
	}
}
