/*
 * Puts a chosen paint texture on this renderer and saves the choice as HeavyColor index 0 to 4,
 * but only while BikeInUse is 0.
 */
using UnityEngine;

public class ChangeColor : MonoBehaviour {
	public Texture2D YellowBike;
	public Texture2D RedBike;
	public Texture2D BlueBike;
	public Texture2D GrayBike;
	public Texture2D BlackBike;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	 public void ChangeTextureToYellow()
	{
		// Yellow needs no unlock flag, unlike the other four colours.
		if(PlayerPrefs.GetInt("BikeInUse")==0)
		{
			PlayerPrefs.SetInt("HeavyColor",0);	
			renderer.material.mainTexture=YellowBike;
		}
		
	}
	 public void ChangeTextureToRed()
	{
		if(PlayerPrefs.GetInt("BikeInUse")==0)
		{
			// Each other colour needs its saved Heavy flag to equal 1; otherwise the call changes
			// neither the texture nor HeavyColor.
			if(PlayerPrefs.GetInt("HeavyRed")==1)
			{
			PlayerPrefs.SetInt("HeavyColor",1);				
			renderer.material.mainTexture=RedBike;
		}
		}
	}
	
	public void ChangeTextureToBlue()
	{
		if(PlayerPrefs.GetInt("BikeInUse")==0)
		{
			if(PlayerPrefs.GetInt("HeavyBlue")==1)
			{
					PlayerPrefs.SetInt("HeavyColor",2);	
					renderer.material.mainTexture=BlueBike;
		}	
			}
	}
	
	public void ChangeTextureToGray()
	{
		if(PlayerPrefs.GetInt("BikeInUse")==0)
		{
			if(PlayerPrefs.GetInt("HeavyGray")==1)
			{		
					PlayerPrefs.SetInt("HeavyColor",3);	
				renderer.material.mainTexture=GrayBike;
		}		
			}
	}
	
	public void ChangeTextureToBlack()
	{
		if(PlayerPrefs.GetInt("BikeInUse")==0)
		{
			if(PlayerPrefs.GetInt("HeavyBlack")==1)
			{				
					PlayerPrefs.SetInt("HeavyColor",4);	
					renderer.material.mainTexture=BlackBike;
		}		
			}
	}
}
