/*
 * Ends a run when this object's collider hits something tagged Car or Bus, or one of the four side
 * objects named in the check. Clearing the static checkAnimation stops the scripts that read it.
 * After one second, pleasewait hides the controls, adds the run's coins to the saved total, fills
 * the result texts, saves a higher score and shows the game over panel.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class collision : MonoBehaviour {

	public GameObject GameOverPanel;
	public GameObject GameControls;
	public GameObject EasyTouchBrake;
	public GameObject EasyTouchAccl;
	public GameObject EasyTouchWheelie;
	public Transform anim;
	public static bool checkAnimation=true;
	public static bool collideOnce;
	public Text ScoreText;
	public Text CoinsText;
	public Text CallsText;
	int HighScr;
	int finalScore;
	int TotalCoins;
	public AudioClip abc;
	bool check_coll_sound=true;



	void Awake(){
	


	
	}
	/// <summary>
	/// The statics are reset here because static fields keep their values when the scene reloads.
	/// </summary>
	void Start () {
		TotalCoins = PlayerPrefs.GetInt ("Coins");	
		finalScore = 0;
		HighScr = PlayerPrefs.GetInt ("HighScore");
		checkAnimation = true;
		collideOnce = false;
		check_coll_sound = true;
	}
	
	void OnCollisionEnter (Collision other) {
		if(other.gameObject.tag == "Car" || other.gameObject.tag == "Bus" || other.gameObject.name == "RightSide" || other.gameObject.name == "LeftSide" || other.gameObject.name == "RightSide1" || other.gameObject.name == "LeftSide1"){
			checkAnimation=false;
			Handheld.Vibrate ();
			if (PlayerPrefs.GetInt ("BtnSound") == 1) {
				if (check_coll_sound == true) {
					audio.clip = abc;
					audio.Play ();
					check_coll_sound = false;
				}
			}
			// Vibration and clearing checkAnimation repeat on every qualifying hit, but
			// collideOnce limits the crash animation and the delay to the first one.
			if (checkAnimation == false) {
				if (collideOnce == false) {
					anim.animation.Stop ("RUN");
					anim.animation.Stop ("DriveLeft");
					anim.animation.Stop ("DriveRight");
					anim.animation.Play ("Crash");			
					collideOnce = true;
					StartCoroutine (pleasewait ());

				}
			}
		}
	}

	IEnumerator pleasewait(){
				
		yield return new WaitForSeconds (1f);
		
		GameControls.SetActive (false);
		EasyTouchAccl.SetActive (false);
		EasyTouchBrake.SetActive (false);
		EasyTouchWheelie.SetActive (false);


	    finalScore=(int)(Scores.Score);
		
		TotalCoins = PlayerPrefs.GetInt ("Coins");			
		// Example: 120 saved coins plus 15 picked up stores 135.
		TotalCoins = TotalCoins + DollarPickUp.DollarCount;
		PlayerPrefs.SetInt ("Coins", TotalCoins);		
	
		ScoreText.text = ((int)(Scores.Score)).ToString ();
		CoinsText.text = (DollarPickUp.DollarCount).ToString ();
		CallsText.text = (CarHornScript.closecalls).ToString ();

		// HighScr was read in Start, so the record is saved only when it beats the best score at
		// the start of the run.
		if (finalScore > HighScr) {
			PlayerPrefs.SetInt ("HighScore", finalScore);	
		}	
		
			GameOverPanel.SetActive (true);
			

	}




	
}
