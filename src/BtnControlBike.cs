/*
 * Steers a bike rider from a held UI button. The pointer handlers set a pressed flag, and Update
 * only acts once the static collision and countdown flags both allow it. Each frame it sets
 * animation speeds from Translate.speed and cross-fades to RUN. For a held Left or Right button it
 * then plays the turn clip and shifts the Player along x within minX to maxX. The saved BikeInUse
 * value picks the rig: 0 means Heavyanim, any other value Harleyanim.
 */
using UnityEngine;

using UnityEngine.EventSystems;                                       // Required when using Event data.
using UnityEngine.UI;                                               // Required when Using UI elements.


public class BtnControlBike : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
	public string ButtonName;
	public float TurnSpeed;	
	/// <summary>
	/// Set by the pointer handlers and read in Update, so steering repeats every frame the button
	/// stays held.
	/// </summary>
	private bool _isPressed;

	public GameObject Player;
	public Transform Heavyanim;
	public Transform Harleyanim;
	private GameObject _playerController;
	
	/// <summary>
	/// Limits for the Player's x after each steering step; the turn clips use their own fixed
	/// limits of -1.3 and 9.0.
	/// </summary>
	public float maxX=9.0f;
	public float minX=-1.5f;

	void Start()
	{
	}

	
	void Update()
	{
		if(collision.checkAnimation && CountDown.check_count_over)
		{
			if(PlayerPrefs.GetInt("BikeInUse")==0)
			{
		// Four speed bands: up to 25, above 25 to 35, above 35 to 45, and above 45. For example,
		// speed 40 gives turn clips 0.35 and RUN 2.4 on this rig.
		if (Translate.speed<=25.0f)
		{
			Heavyanim.animation["DriveLeft"].speed=0.2f;				
			Heavyanim.animation["DriveRight"].speed=0.2f;
			Heavyanim.animation["RUN"].speed=1.0f;		
			}
					if(Translate.speed>25.0f && Translate.speed<=35.0f)
					{
						Heavyanim.animation["DriveLeft"].speed=0.25f;				
						Heavyanim.animation["DriveRight"].speed=0.25f;
						Heavyanim.animation["RUN"].speed=1.7f;		
						}
					if(Translate.speed>35.0f && Translate.speed<=45.0f)
					{
						Heavyanim.animation["DriveLeft"].speed=0.35f;				
						Heavyanim.animation["DriveRight"].speed=0.35f;
						Heavyanim.animation["RUN"].speed=2.4f;		
						}
					if(Translate.speed>45.0f)
					{
						Heavyanim.animation["DriveLeft"].speed=0.5f;				
						Heavyanim.animation["DriveRight"].speed=0.5f;
						Heavyanim.animation["RUN"].speed=3.0f;		
						}
			}
					else
					{
						// Same bands for the other rig; its turn clips run faster (1.0 to 1.3)
						// while RUN uses the same 1.0 to 3.0 steps.
						if (Translate.speed<=25.0f)
			{
				Harleyanim.animation["DriveLeft"].speed=1.0f;				
				Harleyanim.animation["DriveRight"].speed=1.0f;
				Harleyanim.animation["RUN"].speed=1.0f;		
			}
					if(Translate.speed>25.0f && Translate.speed<=35.0f)
					{
						Harleyanim.animation["DriveLeft"].speed=1.1f;				
						Harleyanim.animation["DriveRight"].speed=1.1f;
						Harleyanim.animation["RUN"].speed=1.7f;		
						}
					if(Translate.speed>35.0f && Translate.speed<=45.0f)
					{
						Harleyanim.animation["DriveLeft"].speed=1.2f;				
						Harleyanim.animation["DriveRight"].speed=1.2f;
						Harleyanim.animation["RUN"].speed=2.4f;		
						}
					if(Translate.speed>45.0f)
					{
						Harleyanim.animation["DriveLeft"].speed=1.3f;				
						Harleyanim.animation["DriveRight"].speed=1.3f;
						Harleyanim.animation["RUN"].speed=3.0f;		
						}
		}
				// Runs before the switch, so in a frame with a held turn button the Stop and Play
				// calls below come after this cross-fade.
				if(BrakeAcclScript.wheelieCheck==false)
			{
				if(PlayerPrefs.GetInt("BikeInUse")==0)
				{
			Heavyanim.animation.CrossFade("RUN");
				}
			else
				{ Harleyanim.animation.CrossFade("RUN");
			}
				}
		
		switch (ButtonName)
		{
			case "Left":			
			if (_isPressed)
			{	
				if(PlayerPrefs.GetInt("BikeInUse")==0)
				{
				// The turn clip only starts while x lies strictly between -1.3 and 9.0; outside
				// that range the Player still moves but the clip is left as it was.
				if(Player.transform.position.x<9.0f)
				{
				if(Player.transform.position.x>-1.3f)
				{
					Heavyanim.animation.Stop("RUN");
				Heavyanim.animation.Stop("DriveRight");
					Heavyanim.animation.Play("DriveLeft");					
								}

						}
						}
					else
					{
						if(Player.transform.position.x<9.0f)
				{
				if(Player.transform.position.x>-1.3f)
				{
					Harleyanim.animation.Stop("RUN");
				Harleyanim.animation.Stop("DriveRight");
					Harleyanim.animation.Play("DriveLeft");					
								}

						}
					}
				// Moves left at TurnSpeed units per second, then clamps. With TurnSpeed 4 and a
				// 0.02 s frame, x drops by 0.08, so -1.45 becomes -1.53 and is clamped to -1.5.
				Player.transform.position= new Vector3(Player.transform.position.x-((TurnSpeed)*Time.deltaTime),Player.transform.position.y,Player.transform.position.z);
			var position=Player.transform.position;
            position.x=Mathf.Clamp(position.x,minX,maxX);    
               Player.transform.position=position;           
			}
			break;
			
			case "Right":			
			if (_isPressed)
			{
				if(PlayerPrefs.GetInt("BikeInUse")==0)
				{
				if(Player.transform.position.x<9.0f)
				{
				if(Player.transform.position.x>-1.3f)
				{
					Heavyanim.animation.Stop("RUN");
				Heavyanim.animation.Stop("DriveLeft");
					Heavyanim.animation.Play("DriveRight");						
								}

						}}
						else
						{
							if(Player.transform.position.x<9.0f)
				{
				if(Player.transform.position.x>-1.3f)
				{
					Harleyanim.animation.Stop("RUN");
				Harleyanim.animation.Stop("DriveLeft");
					Harleyanim.animation.Play("DriveRight");						
								}

						}
						}
				Player.transform.position= new Vector3(Player.transform.position.x+((TurnSpeed)*Time.deltaTime),Player.transform.position.y,Player.transform.position.z);
				
										var position=Player.transform.position;
            position.x=Mathf.Clamp(position.x,minX,maxX);    
               Player.transform.position=position;          
			}
			else
			{
				// Only an instance named Right does this: while its button is up, it eases the
				// Player's rotation 40 percent toward upright each frame.
				Player.transform.rotation = Quaternion.Slerp(Player.transform.rotation, Quaternion.Euler(0, 0, 0), 0.4f);
			}
			break;
		}
	}
		
	}

	public void OnPointerDown(PointerEventData eventData)
	{
		_isPressed = true;
	}

	public void OnPointerUp(PointerEventData eventData)
	{
		_isPressed = false;
	}


}
