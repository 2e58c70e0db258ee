using UnityEngine;

public class CoinSound : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnTriggerEnter(Collider other)
	{
		// Only Dollar pickups sound, and only at a volume above 0.2.
		if(other.gameObject.tag=="Dollar")
		{		if(MainMenuPanelsScript.SoundVolume>0.2f)
			{
			audio.Play();		
			}
		}
	}
}
