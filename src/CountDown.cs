/*
 * Runs the pre-race countdown as a coroutine, playing the mount and engine animations, then sets
 * check_count_over, which other scripts poll to start movement and input.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class CountDown : MonoBehaviour
{
	public int countMax;
	
	private int countDown;
	public Text guiTextCountdown;
	public Transform anim;
	
	public GameObject leftBtn;
	public GameObject rightBtn;
	public GameObject AcclBtn;
	public GameObject BrakeBtn;

	public static bool check_count_over = false;
	// Use this for initialization
	void Start () {
		check_count_over = false;
		StartCoroutine (CountdownFunction ());
	
	}
	
	// Update is called once per frame
	void Update () {
	
		
	}


	IEnumerator CountdownFunction()	
	{
					
		anim.animation.Play("mount-bike");
				
		countDown = countMax;
		
		// With countMax 3, it shows 3, then 2 (starting the engine animation and sound), then 1,
		// then GO!, each for 1 s; the loop ends when countDown reaches -1.
		while (countDown > -1) {
			
			if(countDown != 0)
			{
				guiTextCountdown.text = countDown.ToString();
				if(countDown == 2)
				{
					anim.animation.Play("start-engine");
					audio.Play();
				}
				yield return new WaitForSeconds(1); 							
			}
			else
			{	
				guiTextCountdown.text = "GO!";					
				yield return new WaitForSeconds(1); 	
				// Set only after GO! has shown for a second; a negative countMax skips the loop
				// and leaves the flag false.
				check_count_over = true;
				// Control mode 2 gets the steering buttons, and any other value gets the
				// accelerate and brake buttons.
				if(PlayerPrefs.GetInt("BikeControl") == 2)
				{
					leftBtn.SetActive(true);
					rightBtn.SetActive(true);
				}
				else
				{
					AcclBtn.SetActive(true);
					BrakeBtn.SetActive(true);
				}
			}
			countDown--;
		}
	
		guiTextCountdown.enabled = false;
		audio.Stop();
	}
}
