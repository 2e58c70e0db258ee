/*
 * Applies one of five textures to this object's renderer and saves the pick in PlayerPrefs as
 * HarleyColor, 0 for yellow through 4 for black. Every change requires BikeInUse to be 1, and each
 * color except yellow also requires its own unlock key to be 1.
 */
using UnityEngine;

public class changeHarleyColor : MonoBehaviour {
	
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
	
	public void ChangeTextureToYellow(){

			// Yellow checks no unlock key, so it can be picked whenever BikeInUse is 1.
			if (PlayerPrefs.GetInt ("BikeInUse") == 1) {
				PlayerPrefs.SetInt ("HarleyColor",0);
				renderer.material.mainTexture = YellowBike;
			}

	}	
	public void ChangeTextureToRed(){

			// GetInt returns 0 for a key never saved, so a color stays locked until its key is set
			// to 1.
			if (PlayerPrefs.GetInt ("BikeInUse") == 1 && PlayerPrefs.GetInt ("HarleyRed") == 1) {		
				PlayerPrefs.SetInt ("HarleyColor",1);				
				renderer.material.mainTexture = RedBike;
			}

	}	

	public void ChangeTextureToBlue(){

			if (PlayerPrefs.GetInt ("BikeInUse") == 1 && PlayerPrefs.GetInt ("HarleyBlue") == 1) {

				PlayerPrefs.SetInt ("HarleyColor",2);				
				renderer.material.mainTexture = BlueBike;
			}

	}	
	public void ChangeTextureToGray(){
	
			if (PlayerPrefs.GetInt ("BikeInUse") == 1 && PlayerPrefs.GetInt ("HarleyGray") == 1) {		
				PlayerPrefs.SetInt ("HarleyColor",3);				
				renderer.material.mainTexture = GrayBike;
			}
		
	}
	
	public void ChangeTextureToBlack(){
	
			if (PlayerPrefs.GetInt ("BikeInUse") == 1 && PlayerPrefs.GetInt ("HarleyBlack") == 1) {

				PlayerPrefs.SetInt ("HarleyColor",4);				
				renderer.material.mainTexture = BlackBike;
			}
	
	}

}//class
