/*
 * Steers a car that enters this trigger toward LeftMovePoint. OnTriggerEnter takes the car over by
 * disabling its own movement script and storing it in MovementObj. Once TriggerCheck is set,
 * Update moves and turns MovementObj every frame.
 */
using UnityEngine;

public class CarInLeftTrigger : MonoBehaviour {
	public GameObject LeftMovePoint;
	public bool TriggerCheck;
	public GameObject MovementObj;

	// Use this for initialization
	void Start () {
		TriggerCheck= false;
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Five units per second: at 0.02 s per frame that is 0.1 units, and the rotation blends
		// 0.04 of the way toward a 90 degree yaw.
		float moveSpeed = 5 * Time.deltaTime; 
		if(TriggerCheck)
	{	
		MovementObj.transform.position= Vector3.MoveTowards(MovementObj.transform.position,LeftMovePoint.transform.position,moveSpeed);
		MovementObj.transform.rotation=Quaternion.Lerp(MovementObj.transform.rotation,Quaternion.Euler(0,90,0),2*Time.deltaTime);	
		
		
		}	
		
	}

void OnTriggerEnter(Collider other)
	{
		
		if(other.gameObject.name=="car(Clone)")
		{
			MovementObj=other.gameObject;
				other.gameObject.GetComponent<TranslateCar>().enabled=false; 
		}
		if(other.gameObject.name=="car 1(Clone)")
		{
			MovementObj=other.gameObject;
				other.gameObject.GetComponent<TranslateCar1>().enabled=false;  
		}
		if(other.gameObject.name=="car 4(Clone)")
		{
			MovementObj=other.gameObject;
				other.gameObject.GetComponent<TranslateJapCar>().enabled=false; 
		}
		if(other.gameObject.name=="NewsVan(Clone)")
		{
			MovementObj=other.gameObject;
				other.gameObject.GetComponent<TranslateNewsVan>().enabled=false;  
		}
		if(other.gameObject.name=="Truck(Clone)")
		{
			MovementObj=other.gameObject;
				other.gameObject.GetComponent<TranslateTruck>().enabled=false; 
		}
			if(other.gameObject.name=="Bus(Clone)")
		{
			MovementObj=other.gameObject;
				other.gameObject.GetComponent<TranslateBus>().enabled=false;  
		}
		// Set for any entering collider; a name not listed above leaves MovementObj as it was.
		TriggerCheck=true;
	}

}
