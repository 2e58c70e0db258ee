/*
 * Runs the bike shop: each colour button or the bike buy button stores a price in CheckBuy and
 * opens a confirm panel, and Purchase_Bike_Fnc then debits Coins and unlocks the item in
 * PlayerPrefs. Update polls the same PlayerPrefs flags every frame to hide the lock overlays, so
 * unlocks saved here appear without further calls. Missing keys read as 0, which means locked.
 */
using UnityEngine;
using UnityEngine.UI;

public class PurchaseManager : MonoBehaviour {

	public GameObject BuyPanel;
	public Text BuyText;
	/// <summary>
	/// Price of the pending purchase, 0 until a button is pressed; it also selects which item
	/// Purchase_Bike_Fnc buys and is not cleared after a purchase or cancel.
	/// </summary>
	private int CheckBuy;
	//ghar
	public Texture2D HeavyYellowBike;
	public Texture2D HeavyRedBike;
	//ghar end

	public GameObject HeavyTextureChange; //store heavy bike mesh
	public GameObject HeavyRedLock;
	public GameObject HeavyBlueLock;
	public GameObject HeavyGrayLock;
	public GameObject HeavyBlackLock;
		//Harley
		public GameObject HarleyLockedText;
		public GameObject HarleyBuyBtn;
	//Harley end

	public GameObject LockedText;
	public GameObject Buy_btn;
	public GameObject Next_btn;

	private int DecCoins;

	/// <summary>
	/// Indexes 0 to 4 match the prices 100, 200, 300, 400 and 1000, and index 5 is the
	/// insufficient-funds message.
	/// </summary>
	private string[] Buy_Text = new string[]{"Buy for 100 coins", "Buy for 200 coins", "Buy for 300 coins", "Buy for 400 coins", "Buy for 1000 coins", "Not enough coins"};

	// Use this for initialization
	void Start () {
		CheckBuy = 0;
	}
	
	// Update is called once per frame
	void Update () {
		if(PlayerPrefs.GetInt("HeavyRed") == 1)
		{
			HeavyRedLock.SetActive(false);
		}
		if(PlayerPrefs.GetInt("HeavyBlue") == 1)
		{
			HeavyBlueLock.SetActive(false);
		}
		if(PlayerPrefs.GetInt("HeavyGray") == 1)
		{
			HeavyGrayLock.SetActive(false);
		}
		if(PlayerPrefs.GetInt("HeavyBlack") == 1)
		{
			HeavyBlackLock.SetActive(false);
		}
		if(PlayerPrefs.GetInt("BikeAvailable") == 1)
		{ 
			LockedText.SetActive(false);
			Buy_btn.SetActive(false);
		}
	}

	public void  Color_Red()	
	{
		// Opens the panel only if red is not owned; otherwise the call does nothing.
		if(PlayerPrefs.GetInt("HeavyRed") == 0)
		{
				BuyText.text = Buy_Text[0];
				CheckBuy = 100;
				BuyPanel.SetActive(true);
		}
	}
	public void Color_Blue()	
	{
		if(PlayerPrefs.GetInt("HeavyBlue") == 0)
		{
			BuyText.text = Buy_Text[1];
			CheckBuy = 200;
			BuyPanel.SetActive(true);
		}
	}
	public void Color_Gray()	
	{
		if(PlayerPrefs.GetInt("HeavyGray") == 0)
		{
			BuyText.text = Buy_Text[2];
			CheckBuy = 300;
			BuyPanel.SetActive(true);
		}
	}
	public void Color_Black()	
	{
		if(PlayerPrefs.GetInt("HeavyBlack") == 0)
		{
			BuyText.text = Buy_Text[3];
			CheckBuy = 400;
			BuyPanel.SetActive(true);
		}
	}
	/// <summary>
	/// There is no ownership check here, but Purchase_Bike_Fnc refuses when BikeAvailable is
	/// already 1.
	/// </summary>
	public void Buy_Btn_Fnc()	
	{
		BuyText.text = Buy_Text[4];
		CheckBuy = 1000;
		BuyPanel.SetActive(true);
	}
	public void Purchase_Bike_Fnc()	
	{

		// For example, Coins 250, CheckBuy 100, BikeInUse 0 and HeavyRed 0 leave Coins at 150,
		// HeavyRed at 1 and the panel closed. With too few coins, the else branch changes the
		// prompt to Not enough coins and leaves the panel open. Colour purchases also need
		// BikeInUse 0; otherwise neither branch runs.
		if(CheckBuy == 100 && PlayerPrefs.GetInt("Coins") >= 100 && PlayerPrefs.GetInt("BikeInUse") == 0 && PlayerPrefs.GetInt("HeavyRed") == 0)
		{
			PlayerPrefs.SetInt("HeavyRed",1);	
			HeavyRedLock.SetActive(false);
			DecCoins = PlayerPrefs.GetInt("Coins");
			DecCoins = DecCoins - 100;
			PlayerPrefs.SetInt("Coins",DecCoins);
			BuyPanel.SetActive(false);
		}
		else if(CheckBuy == 100 && PlayerPrefs.GetInt("Coins") < 100 && PlayerPrefs.GetInt("BikeInUse") == 0 && PlayerPrefs.GetInt("HeavyRed") == 0)		
				BuyText.text = Buy_Text[5];

		// Each price has its own pair of branches, and since CheckBuy holds a single price, at
		// most one pair can match a call.
		if(CheckBuy == 200 && PlayerPrefs.GetInt("Coins") >= 200 && PlayerPrefs.GetInt("BikeInUse") == 0 && PlayerPrefs.GetInt("HeavyBlue") == 0)
		{
			PlayerPrefs.SetInt("HeavyBlue",1);	
			HeavyBlueLock.SetActive(false);
			DecCoins = PlayerPrefs.GetInt("Coins");
			DecCoins = DecCoins - 200;
			PlayerPrefs.SetInt("Coins",DecCoins);
			BuyPanel.SetActive(false);
		}
		else if(CheckBuy == 200 && PlayerPrefs.GetInt("Coins") < 200 && PlayerPrefs.GetInt("BikeInUse") == 0 && PlayerPrefs.GetInt("HeavyBlue") == 0)		
			BuyText.text = Buy_Text[5];

		if(CheckBuy == 300 && PlayerPrefs.GetInt("Coins") >= 300 && PlayerPrefs.GetInt("BikeInUse") == 0 && PlayerPrefs.GetInt("HeavyGray") == 0)
		{
			PlayerPrefs.SetInt("HeavyGray",1);	
			HeavyGrayLock.SetActive(false);
			DecCoins = PlayerPrefs.GetInt("Coins");
			DecCoins = DecCoins - 300;
			PlayerPrefs.SetInt("Coins",DecCoins);
			BuyPanel.SetActive(false);
		}
		else if(CheckBuy == 300 && PlayerPrefs.GetInt("Coins") < 300 && PlayerPrefs.GetInt("BikeInUse") == 0 && PlayerPrefs.GetInt("HeavyGray") == 0)		
			BuyText.text = Buy_Text[5];

		if(CheckBuy == 400 && PlayerPrefs.GetInt("Coins") >= 400 && PlayerPrefs.GetInt("BikeInUse") == 0 && PlayerPrefs.GetInt("HeavyBlack") == 0)
		{
			PlayerPrefs.SetInt("HeavyBlack",1);	
			HeavyBlackLock.SetActive(false);
			DecCoins = PlayerPrefs.GetInt("Coins");
			DecCoins = DecCoins - 400;
			PlayerPrefs.SetInt("Coins",DecCoins);
			BuyPanel.SetActive(false);
		}
		else if(CheckBuy == 400 && PlayerPrefs.GetInt("Coins") < 400 && PlayerPrefs.GetInt("BikeInUse") == 0 && PlayerPrefs.GetInt("HeavyBlack") == 0)		
			BuyText.text = Buy_Text[5];


		// The 1000 purchase does not check BikeInUse, and it also shows Next_btn.
		if(CheckBuy == 1000 && PlayerPrefs.GetInt("Coins") >= 1000 && PlayerPrefs.GetInt("BikeAvailable") == 0)
		{
			PlayerPrefs.SetInt("BikeAvailable",1);	
			LockedText.SetActive(false);
			Buy_btn.SetActive(false);
			Next_btn.SetActive(true);
			DecCoins = PlayerPrefs.GetInt("Coins");
			DecCoins = DecCoins - 1000;
			PlayerPrefs.SetInt("Coins",DecCoins);
			BuyPanel.SetActive(false);
		}
		else if(CheckBuy == 1000 && PlayerPrefs.GetInt("Coins") < 1000 && PlayerPrefs.GetInt("BikeAvailable") == 0)		
			BuyText.text = Buy_Text[5];
	}
	/// <summary>
	/// Hides the panel only; CheckBuy keeps its last price.
	/// </summary>
	public void Cancel_Fnc()
	{
		BuyPanel.SetActive (false);
	}
}
