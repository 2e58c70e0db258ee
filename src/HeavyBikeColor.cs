/*
 * Sets this object's main texture from the saved HeavyColor index (0 yellow, 1 red, 2 blue, 3
 * gray, 4 black) during the first Update after Start.
 */
using UnityEngine;

public class HeavyBikeColor : MonoBehaviour {

	public Texture2D YellowBike, RedBike, BlueBike, GrayBike, BlackBike;
	bool checkColor;

	// Use this for initialization
	void Start () 
	{
		checkColor = true;
	}

	// Update is called once per frame
	void Update () 
	{
		if (checkColor)
		{
			if (PlayerPrefs.GetInt("HeavyColor") == 0) 
			{
				renderer.material.mainTexture = YellowBike;
			}
			
			if (PlayerPrefs.GetInt("HeavyColor") == 1) 
			{
				renderer.material.mainTexture = RedBike;
			}
			
			if (PlayerPrefs.GetInt("HeavyColor") == 2) 
			{
				renderer.material.mainTexture = BlueBike;
				
			}
			
			if (PlayerPrefs.GetInt("HeavyColor") == 3) 
			{
				renderer.material.mainTexture = GrayBike;
			}
			
			if (PlayerPrefs.GetInt("HeavyColor") == 4) 
			{
				renderer.material.mainTexture = BlackBike;
			}

			// Turning the flag off makes the lookup run only once; an index outside 0 to 4 leaves
			// the current texture in place.
			checkColor=!checkColor;
		}
		
	}
}
