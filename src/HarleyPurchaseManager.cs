/*
 * Runs the purchase flow for the Harley color variants, keeping ownership flags and the coin
 * balance in PlayerPrefs. A color button handler opens the buy panel for a color that is not owned
 * yet and records its price in H_CheckBuy. The panel's buy action then checks coins and bike state
 * against that price, and either unlocks the color or rewrites the prompt. Update keeps the lock
 * overlay hidden for every color whose flag is 1, and cancel just closes the panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class HarleyPurchaseManager : MonoBehaviour {

	public GameObject H_BuyPanel;
	public Text BuyText;
	/// <summary>
	/// Price of the color the open panel offers (100, 200, 300 or 400). It stays 0 until a color
	/// handler runs, and 0 matches no purchase branch.
	/// </summary>
	int H_CheckBuy;

	public Texture2D HarleyYellowBike, HarleyRedBike;
	public GameObject HarleyTextureChange;

	public GameObject HarleyRedLock;
	public GameObject HarleyBlueLock;
	public GameObject HarleyGrayLock;
	public GameObject HarleyBlackLock;
	int DecCoins;

	string[] Buy_Text={"Buy for 100 coins","Buy for 200 coins","Buy for 300 coins","Buy for 400 coins",
		"Buy for 1000 coins","Not enough coins","First Unlock the Bike"	};

	// Use this for initialization
	void Start () 
	{
		H_CheckBuy=0;
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Polls the saved flags every frame; a lock is only ever hidden here and is never shown
		// again.
		if (PlayerPrefs.GetInt ("HarleyRed")==1) 
		{
			HarleyRedLock.SetActive(false);
		}

		if (PlayerPrefs.GetInt ("HarleyBlue")==1) 
		{
			HarleyBlueLock.SetActive(false);
		}

		if (PlayerPrefs.GetInt ("HarleyGray")==1) 
		{
			HarleyGrayLock.SetActive(false);
		}

		if (PlayerPrefs.GetInt ("HarleyBlack")==1) 
		{
			HarleyBlackLock.SetActive(false);
		}
	}

	/// <summary>
	/// Opens the panel only while red is unowned, so clicking an owned color does nothing. The
	/// other three handlers follow the same pattern with their own price and text.
	/// </summary>
	public void Color_Red()
	{
		if (PlayerPrefs.GetInt ("HarleyRed")==0) 
		{
			BuyText.text=Buy_Text[0];
			H_CheckBuy=100;
			H_BuyPanel.SetActive(true);
		} 
	}

	public void Color_Blue()
	{
		if (PlayerPrefs.GetInt ("HarleyBlue")==0) 
		{
			BuyText.text=Buy_Text[1];
			H_CheckBuy=200;
			H_BuyPanel.SetActive(true);
		}
	}

	public void Color_Gray()
	{
		if (PlayerPrefs.GetInt ("HarleyGray")==0) 
		{
			BuyText.text=Buy_Text[2];
			H_CheckBuy=300;
			H_BuyPanel.SetActive(true);
		}
	}

	public void Color_Black()
	{
		if (PlayerPrefs.GetInt ("HarleyBlack")==0) 
		{
			BuyText.text=Buy_Text[3];
			H_CheckBuy=400;
			H_BuyPanel.SetActive(true);
		}
	}

	/// <summary>
	/// Only the block whose price equals H_CheckBuy can match. A sale needs enough coins, BikeInUse
	/// 1, the color still locked and BikeAvailable 1. For example, buying blue with 250 coins
	/// leaves 50 and closes the panel.
	/// </summary>
	public void Purchase_Bike_Fnc()
	{
		//Harley Red Color
		if (H_CheckBuy==100 && PlayerPrefs.GetInt("Coins")>=100 &&
			PlayerPrefs.GetInt ("BikeInUse")==1 &&
			PlayerPrefs.GetInt ("HarleyRed")==0 && 
			PlayerPrefs.GetInt("BikeAvailable")==1) 
		{
			PlayerPrefs.SetInt ("HarleyRed",1);
			HarleyRedLock.SetActive(false);

			// Coins is read again and rewritten with the price taken off; the >=100 check above
			// keeps the result from going negative.
			DecCoins=PlayerPrefs.GetInt("Coins");
			DecCoins = DecCoins-100;
			PlayerPrefs.SetInt("Coins",DecCoins);
			H_BuyPanel.SetActive(false);
		} 
		else if (H_CheckBuy==100 && PlayerPrefs.GetInt("Coins")<100  && 
			PlayerPrefs.GetInt ("BikeInUse")==1 &&
			PlayerPrefs.GetInt ("HarleyRed")==0 &&
			PlayerPrefs.GetInt("BikeAvailable")==1) 
		{
			// Same state but fewer than 100 coins: the panel stays open and shows the not-enough
			// message.
			BuyText.text=Buy_Text[5];
		}
		else if (H_CheckBuy==100 && PlayerPrefs.GetInt("Coins")>=100  && 
			PlayerPrefs.GetInt ("BikeInUse")==1 &&
			PlayerPrefs.GetInt ("HarleyRed")==0 &&
			PlayerPrefs.GetInt("BikeAvailable")==0) 
		{
			// Enough coins but BikeAvailable is 0: the prompt asks to unlock the bike first. Any
			// other combination, such as BikeInUse not being 1, changes nothing.
			BuyText.text=Buy_Text[6];
		}

		//Harley Blue Color
		if (H_CheckBuy==200 && PlayerPrefs.GetInt("Coins")>=200 &&
			PlayerPrefs.GetInt ("BikeInUse")==1 &&
			PlayerPrefs.GetInt ("HarleyBlue")==0 && 
			PlayerPrefs.GetInt("BikeAvailable")==1) 
		{
			PlayerPrefs.SetInt ("HarleyBlue",1);
			HarleyBlueLock.SetActive(false);

			DecCoins=PlayerPrefs.GetInt("Coins");
			DecCoins = DecCoins-200;
			PlayerPrefs.SetInt("Coins",DecCoins);
			H_BuyPanel.SetActive(false);
		} 
		else if (H_CheckBuy==200 && PlayerPrefs.GetInt("Coins")<200  && 
			PlayerPrefs.GetInt ("BikeInUse")==1 &&
			PlayerPrefs.GetInt ("HarleyBlue")==0 &&
			PlayerPrefs.GetInt("BikeAvailable")==1) 
		{
			BuyText.text=Buy_Text[5];
		}
		else if (H_CheckBuy==200 && PlayerPrefs.GetInt("Coins")>=200  && 
			PlayerPrefs.GetInt ("BikeInUse")==1 &&
			PlayerPrefs.GetInt ("HarleyBlue")==0 &&
			PlayerPrefs.GetInt("BikeAvailable")==0) 
		{
			BuyText.text=Buy_Text[6];
		}

		//Harley Gray Color
		if (H_CheckBuy==300 && PlayerPrefs.GetInt("Coins")>=300 &&
			PlayerPrefs.GetInt ("BikeInUse")==1 &&
			PlayerPrefs.GetInt ("HarleyGray")==0 && 
			PlayerPrefs.GetInt("BikeAvailable")==1) 
		{
			PlayerPrefs.SetInt ("HarleyGray",1);
			HarleyGrayLock.SetActive(false);

			DecCoins=PlayerPrefs.GetInt("Coins");
			DecCoins = DecCoins-300;
			PlayerPrefs.SetInt("Coins",DecCoins);
			H_BuyPanel.SetActive(false);
		} 
		else if (H_CheckBuy==300 && PlayerPrefs.GetInt("Coins")<300  && 
			PlayerPrefs.GetInt ("BikeInUse")==1 &&
			PlayerPrefs.GetInt ("HarleyGray")==0 &&
			PlayerPrefs.GetInt("BikeAvailable")==1) 
		{
			BuyText.text=Buy_Text[5];
		}
		else if (H_CheckBuy==300 && PlayerPrefs.GetInt("Coins")>=300  && 
			PlayerPrefs.GetInt ("BikeInUse")==1 &&
			PlayerPrefs.GetInt ("HarleyGray")==0 &&
			PlayerPrefs.GetInt("BikeAvailable")==0) 
		{
			BuyText.text=Buy_Text[6];
		}

		//Harley Black Color
		if (H_CheckBuy==400 && PlayerPrefs.GetInt("Coins")>=400 &&
			PlayerPrefs.GetInt ("BikeInUse")==1 &&
			PlayerPrefs.GetInt ("HarleyBlack")==0 &&
			PlayerPrefs.GetInt("BikeAvailable")==1) 
		{
			PlayerPrefs.SetInt ("HarleyBlack",1);
			HarleyBlackLock.SetActive(false);

			DecCoins=PlayerPrefs.GetInt("Coins");
			DecCoins = DecCoins-400;
			PlayerPrefs.SetInt("Coins",DecCoins);
			H_BuyPanel.SetActive(false);
		} 
		else if (H_CheckBuy==400 && PlayerPrefs.GetInt("Coins")<400  && 
			PlayerPrefs.GetInt ("BikeInUse")==1 &&
			PlayerPrefs.GetInt ("HarleyBlack")==0 &&
			PlayerPrefs.GetInt("BikeAvailable")==1) 
		{
			BuyText.text=Buy_Text[5];
		}
		else if (H_CheckBuy==400 && PlayerPrefs.GetInt("Coins")>=400  && 
			PlayerPrefs.GetInt ("BikeInUse")==1 &&
			PlayerPrefs.GetInt ("HarleyBlack")==0 &&
			PlayerPrefs.GetInt("BikeAvailable")==0) 
		{
			BuyText.text=Buy_Text[6];
		}
	}

	/// <summary>
	/// Hides the panel without clearing H_CheckBuy.
	/// </summary>
	public void Cancel_Fnc()
	{
		H_BuyPanel.SetActive(false);
	}
}
