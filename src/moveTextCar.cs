using UnityEngine;
using System.Collections;

public class moveTextCar : MonoBehaviour {

	public float TextSpeed;
	public GameObject IncTextCar;
	public Color color;
	public TextMesh Textcolor;
	int waitedCalls;



	// Use this for initialization
	void Start () {
		TextSpeed = 5f;
	}
	
	// Update is called once per frame
	void Update () {
		 if (collision.checkAnimation && CountDown.check_count_over == true) {
			// TextSpeed steps with Translate.speed. Under 10 gives 5, 10 to 15 gives 10, and each
			// further 5 adds one, up to 21 at 65 to 70. At 70 or more it keeps its last value.
			if(Translate.speed < 10){
				TextSpeed = 5f;
				}
			if(Translate.speed >= 10 && Translate.speed < 15){
				TextSpeed = 10f;
				}
			if(Translate.speed >= 15 && Translate.speed < 20){
				TextSpeed = 11f;
				}
			if(Translate.speed >= 20 && Translate.speed < 25){
				TextSpeed = 12f;
				}
			if(Translate.speed >= 25 && Translate.speed < 30){
				TextSpeed = 13f;
				}
			if(Translate.speed >= 30 && Translate.speed < 35){
				TextSpeed = 14f;
				}
			if(Translate.speed >= 35 && Translate.speed < 40){
				TextSpeed = 15f;
				}
			if(Translate.speed >= 40 && Translate.speed < 45){
				TextSpeed = 16f;
				}
			if(Translate.speed >= 45 && Translate.speed < 50){
				TextSpeed = 17f;
				}
			if(Translate.speed >= 50 && Translate.speed < 55){
				TextSpeed = 18f;
				}
			if(Translate.speed >= 55 && Translate.speed < 60){
				TextSpeed = 19f;
				}
			if(Translate.speed >= 60 && Translate.speed < 65){
				TextSpeed = 20f;
				}
			if(Translate.speed >= 65 && Translate.speed < 70){
				TextSpeed = 21f;
				}


				
			if (CarHornScript.CheckHorn == true) {                
         
				                
				transform.Translate (new Vector3 (0, 0.5f, 3) * TextSpeed * Time.deltaTime);

				// One wait for each close call; a newer close call's wait outlasts the older ones.
				if (waitedCalls != CarHornScript.closecalls) {
					waitedCalls = CarHornScript.closecalls;
					StartCoroutine (PleaseWait ());
				}
					
			}
		}
	}

	/// <summary>
	/// After 1 s, unless a newer close call has started its own wait, the text's alpha goes to zero
	/// and CheckHorn is cleared, which stops the drift.
	/// </summary>
	IEnumerator PleaseWait(){
		int calls = waitedCalls;
		yield return new WaitForSeconds (1f);		
		if (calls != waitedCalls) yield break;
		Textcolor = IncTextCar.GetComponent<TextMesh> ();
		color = Textcolor.color;
		color.a = 0.0f;
		Textcolor.color = color;
		CarHornScript.CheckHorn = false;
	}



}
