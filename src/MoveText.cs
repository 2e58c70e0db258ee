/*
 * Floats the coin pickup text forward and up while a coin hit is flagged, then hides it half a
 * second after the latest pickup. It runs only while collision.checkAnimation and
 * CountDown.check_count_over are both true. TextSpeed steps with Translate.speed in bands of 5:
 * below 10 gives 5, 10 to 15 gives 10, then it rises by 1 per band up to 21 for 65 to 70, and at
 * 70 or more it keeps its last value. For example, a speed of 32 gives 14.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class MoveText : MonoBehaviour {

	public float TextSpeed;
	public GameObject IncText;
	int waitedCoins;

	void Start () 
	{
		TextSpeed = 5;
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (collision.checkAnimation && CountDown.check_count_over)
		{
			if (Translate.speed < 10)
			{
				TextSpeed = 5f;
			}
			else if (Translate.speed >= 10 && Translate.speed < 15)
			{
				TextSpeed = 10f;
			}
			else if (Translate.speed >= 15 && Translate.speed < 20)
			{
				TextSpeed = 11f;
			}
			else if (Translate.speed >= 20 && Translate.speed < 25)
			{
				TextSpeed = 12f;
			}
			else if (Translate.speed >= 25 && Translate.speed < 30)
			{
				TextSpeed = 13f;
			}
			else if (Translate.speed >= 30 && Translate.speed < 35)
			{
				TextSpeed = 14f;
			}
			else if (Translate.speed >= 35 && Translate.speed < 40)
			{
				TextSpeed = 15f;
			}
			else if (Translate.speed >= 40 && Translate.speed < 45)
			{
				TextSpeed = 16f;
			}
			else if (Translate.speed >= 45 && Translate.speed < 50)
			{
				TextSpeed = 17f;
			}
			else if (Translate.speed >= 50 && Translate.speed < 55)
			{
				TextSpeed = 18f;
			}
			else if (Translate.speed >= 55 && Translate.speed < 60)
			{
				TextSpeed = 19f;
			}
			else if (Translate.speed >= 60 && Translate.speed < 65)
			{
				TextSpeed = 20f;
			}
			else if (Translate.speed >= 65 && Translate.speed < 70)
			{
				TextSpeed = 21f;
			}

		 // One PleaseWait for each coin; a newer coin's wait outlasts the older ones.
		 if (DollarPickUp.CheckCoinHit) 
			{
				// The move is scaled by deltaTime, so it is frame-rate independent.
				transform.Translate (new Vector3 (0, 0.50f, 3) * TextSpeed * Time.deltaTime);
				// Starts one wait per new DollarCount value instead of one per frame.
				if (waitedCoins != DollarPickUp.DollarCount) {
					waitedCoins = DollarPickUp.DollarCount;
					StartCoroutine (PleaseWait());
				}
			}
		}
	}
		IEnumerator PleaseWait ()
		{
			int coins = waitedCoins;
			yield return new WaitForSeconds (0.5f);
			// A later coin changed waitedCoins during the wait, so this wait exits and only the
			// newest one hides the text.
			if (coins != waitedCoins) yield break;
			IncText.SetActive (false);
			DollarPickUp.CheckCoinHit = false;
		}
}
