using UnityEngine;
using UnityEngine.UI;

public class Scores : MonoBehaviour {
	
	public static float Score = 0;
	private float totalTimeElapsed;
	public Text ScoreText;

	// Use this for initialization
	void Start () {
	
		Score = 0;

	
	}
	
	// Update is called once per frame
	void Update () {
		
		
		if((CountDown.check_count_over == true) && (collision.collideOnce == false)){
			
			totalTimeElapsed += (Time.deltaTime * Translate.speed *2);
			Score = totalTimeElapsed;
			ScoreText.text = ((int)Score).ToString();
		}
	}
}
